/*
 * Drives Interop.Argument and ResultSet directly over pinned byte arrays. Each argument is given a
 * value address, a null-flag address, a length and a scale.
 */
using System.Runtime.InteropServices;
using FbNetExternalEngineManaged.Execution.AppDomains;
using FbNetExternalEngineManaged.Interop;

namespace FbNetExternalEngineManaged.Tests;

/// <summary>
/// The older version's row path, over arguments that point into native memory.
/// </summary>
public class InteropTests
{
    [Fact]
    public void FetchWritesEachTupleIntoTheArgumentsThenEnds()
    {
        // Pinned so that the addresses taken below stay valid while the engine writes through
        // them.
        var buffer = GC.AllocateArray<byte>(32, pinned: true);
        var p = Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0);
        var outputs = new[] { new Interop.Argument(p, p + 4, 4, 0), new Interop.Argument(p + 8, p + 30, 20, 0) };
        var rows = new List<(int?, string?)> { (1, "one"), (2, null) }.GetEnumerator();
        using var resultSet = new ResultSet(outputs, new AppDomainResultGenerator(rows), null!);

        Assert.True(resultSet.Fetch());
        Assert.Equal(1, BitConverter.ToInt32(buffer, 0));
        // The string field keeps a 2-byte byte count at offset 8 and its text from offset 10, so
        // "one" gives a count of 3 and bytes at 10..12.
        Assert.Equal(3, BitConverter.ToInt16(buffer, 8));
        Assert.Equal("one"u8.ToArray(), buffer[10..13]);

        Assert.True(resultSet.Fetch());
        Assert.Equal(2, BitConverter.ToInt32(buffer, 0));
        // A null string element sets the flag at offset 30 instead of writing text.
        Assert.NotEqual(0, BitConverter.ToInt16(buffer, 30));

        Assert.False(resultSet.Fetch());
    }

    [Fact]
    public void DecimalThatFitsOnlyBeforeScalingIsRefused()
    {
        var buffer = GC.AllocateArray<byte>(4, pinned: true);
        var p = Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0);
        var argument = new Interop.Argument(p, p + 2, 2, -2);

        // 400 fits a 2-byte field, but at scale -2 it becomes 40000, which does not.
        Assert.Throws<ArgumentException>(() => argument[typeof(decimal?)] = 400m);
    }

    [Fact]
    public void ValueUnderANullIndicatorIsReadAsNull()
    {
        var buffer = GC.AllocateArray<byte>(10, pinned: true);
        var p = Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0);
        // Any non-zero flag counts as null, whatever the value bytes hold.
        buffer[8] = 0xFF;
        var argument = new Interop.Argument(p, p + 8, 8, 0);

        Assert.Null(argument[typeof(int?)]);
        Assert.Null(argument[typeof(DateTime?)]);
    }
}
