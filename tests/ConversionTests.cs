/*
 * Checks, one field type at a time, how values cross between the server's message layout and a
 * user's .NET method. Each test builds messages with the Message helper, runs a routine from
 * Functions through Host.Function and reads back the raw bytes the engine wrote.
 */
using System.Text;

namespace FbNetExternalEngineManaged.Tests;

public class ConversionTests
{
    private static Message Varchar(string value)
    {
        // A Varying field of length 40 gets 42 value bytes: a 2-byte length prefix, then up to 40
        // bytes of text.
        var message = new Message((Message.Varying, 40, 0));
        var data = Encoding.UTF8.GetBytes(value);
        message.Set(0, (short)data.Length);
        data.CopyTo(message.Value(0)[2..]);
        return message;
    }

    private static string ReadVarchar(Message message) =>
        Encoding.UTF8.GetString(message.Value(0).Slice(2, message.Get<short>(0)!.Value));

    [Fact]
    public void VarcharIsUtf8WithByteCountPrefix()
    {
        var output = new Message((Message.Varying, 40, 0));

        Host.Function(nameof(Functions.Exclaim), Varchar("héllo"), output);

        // "héllo!" is six characters, but é takes two UTF-8 bytes, so the prefix must read 7.
        Assert.Equal((short)7, output.Get<short>(0));
        Assert.Equal("héllo!", ReadVarchar(output));
    }

    [Fact]
    public void TextBlobGoesThroughTheBlobHandler()
    {
        var blobs = new Blobs();
        blobs.Stored.Add(Encoding.UTF8.GetBytes("héllo"));
        var input = new Message((Message.Blob, 8, 0));
        var output = new Message((Message.Blob, 8, 0));
        input.Set(0, 0L);

        Host.Function(nameof(Functions.Exclaim), input, output, blobs);

        // WriteBlob appends the result to Stored and puts its index in the output slot; with the
        // input already at 0, that index is 1.
        Assert.Equal("héllo!", Encoding.UTF8.GetString(blobs.Stored[(int)output.Get<long>(0)!.Value]));
    }

    [Fact]
    public void BinaryGoesThroughTheBlobHandler()
    {
        var blobs = new Blobs();
        blobs.Stored.Add(new byte[] { 1, 2, 3 });
        var input = new Message((Message.Blob, 8, 0));
        var output = new Message((Message.Blob, 8, 0));
        input.Set(0, 0L);

        Host.Function(nameof(Functions.Reverse), input, output, blobs);

        Assert.Equal(new byte[] { 3, 2, 1 }, blobs.Stored[(int)output.Get<long>(0)!.Value]);
    }

    [Fact]
    public void DecimalIsScaled()
    {
        var input = new Message((Message.Long, 4, -2));
        var output = new Message((Message.Long, 4, -2));
        // At scale -2 the stored 12345 stands for 123.45; AddCent gives 123.46, which is stored
        // back as 12346.
        input.Set(0, 12345);

        Host.Function(nameof(Functions.AddCent), input, output);

        Assert.Equal(12346, output.Get<int>(0));
    }

    [Fact]
    public void TimestampIsDaysSince1858AndTenThousandthsOfASecond()
    {
        var timestamp = new Message((Message.Timestamp, 8, 0));

        Host.Function(nameof(Functions.ParseTimestamp), Varchar("2000-01-01 12:30"), timestamp);
        // Day 51544 counted from 17 November 1858 is 2000-01-01; 12:30 is 45000 seconds, or
        // 450000000 ten-thousandths, stored in the four bytes after the date.
        Assert.Equal(51544, timestamp.Get<int>(0));
        Assert.Equal(450000000, BitConverter.ToInt32(timestamp.Value(0)[4..]));

        var output = new Message((Message.Varying, 80, 0));
        Host.Function(nameof(Functions.FormatTimestamp), timestamp, output);
        Assert.Equal("2000-01-01 12:30", ReadVarchar(output));
    }

    [Fact]
    public void BooleanIsOneByte()
    {
        var input = new Message((Message.Boolean, 1, 0));
        var output = new Message((Message.Boolean, 1, 0));
        input.Set(0, (byte)1);

        Host.Function(nameof(Functions.Not), input, output);

        Assert.Equal((byte)0, output.Get<byte>(0));
    }

    [Fact]
    public void DoubleIsEightBytes()
    {
        var input = new Message((Message.Double, 8, 0));
        var output = new Message((Message.Double, 8, 0));
        input.Set(0, 5.0);

        Host.Function(nameof(Functions.Half), input, output);

        Assert.Equal(2.5, output.Get<double>(0));
    }
}
