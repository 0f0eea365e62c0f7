/*
 * Covers the executors' contract as the server sees it. A function writes one output and carries
 * null through, and a procedure yields one row per SetNext. A trailing IExecutionContext is filled
 * in, and failures surface as exceptions of the expected type.
 */
using FbNetExternalEngineManaged.Helpers;

namespace FbNetExternalEngineManaged.Tests;

public class FunctionTests
{
    [Fact]
    public void IntegerFunctionAddsOneAndKeepsNull()
    {
        var input = Message.Ints(1);
        var output = Message.Ints(1);

        input.Set(0, 6);
        Host.Function(nameof(Functions.Increment), input, output);
        Assert.Equal(7, output.Get<int>(0));

        // Only the flag changes and the value bytes still hold 6, so a null result shows the
        // engine reads the flag rather than the value.
        input.SetNull(0, true);
        Host.Function(nameof(Functions.Increment), input, output);
        Assert.True(output.IsNull(0));
    }
}

public class ProcedureTests
{
    [Fact]
    public void EachSetNextWritesOneRowThenFalse()
    {
        var input = Message.Ints(1);
        var output = Message.Ints(2);
        input.Set(0, 2);

        // Count is an iterator, so no row exists until the first SetNext advances it and writes
        // that row into output.
        var result = Host.Procedure(nameof(Procedures.Count), input, output)!;

        Assert.True(result.SetNext());
        Assert.Equal((1, 10), (output.Get<int>(0), output.Get<int>(1)));
        Assert.True(result.SetNext());
        Assert.Equal((2, 20), (output.Get<int>(0), output.Get<int>(1)));
        Assert.False(result.SetNext());
    }

    [Fact]
    public void VoidProcedureGivesNullResult()
    {
        var input = Message.Ints(1);

        // A void method yields no result object at all, not an empty one.
        Assert.Null(Host.Procedure(nameof(Procedures.Nothing), input, Message.Ints(0)));
    }

    [Fact]
    public void ColumnsPastTheSeventhAreFilled()
    {
        var output = Message.Ints(9);

        Assert.True(Host.Procedure(nameof(Procedures.Wide), Message.Ints(0), output)!.SetNext());

        // Nine columns put the eighth and ninth items under the tuple's Rest, so these indexes
        // check that nested fields reach the message.
        Assert.Equal(8, output.Get<int>(7));
        Assert.Equal(9, output.Get<int>(8));
    }
}

public class ExecutionContextTests
{
    [Fact]
    public void TrailingContextIsGivenAndItsExecuteIsNotSupported()
    {
        var input = Message.Ints(1);
        input.Set(0, 1);

        // Query declares IExecutionContext last; getting NotSupportedException from its Execute
        // call rather than NullReferenceException shows a context was passed in.
        var e = Assert.Throws<NotSupportedException>(() => Host.Function(nameof(Functions.Query), input, Message.Ints(1)));

        Assert.Equal("This feature is not supported for your version.", e.Message);
    }
}

public class ErrorTests
{
    [Fact]
    public void EntryPointsWithoutAMatchingMethodAreRefused()
    {
        var module = typeof(Functions).Assembly.GetName().Name;
        // These entry points are: one with no '!' module separator, one naming a type absent from
        // the module, and Plain, which exists but takes a non-nullable int.
        foreach (var entryPoint in new[]
                 {
                     "Increment",
                     $"{module}!FbNetExternalEngineManaged.Tests.Missing.Increment",
                     Host.EntryPoint(typeof(Functions), nameof(Functions.Plain))
                 })
        {
            var e = Assert.Throws<ArgumentException>(() =>
                Execution.Function.FunctionExecutor.Instance.Initialize(entryPoint, Message.Ints(1).Meta, Message.Ints(1).Meta));

            Assert.StartsWith("System.ArgumentException: ", ExceptionHelper.ExceptionMessage(e));
        }
    }

    [Fact]
    public void UserExceptionReachesTheCallerAsItself()
    {
        var input = Message.Ints(1);
        input.Set(0, 3);

        var e = Assert.Throws<InvalidOperationException>(() => Host.Function(nameof(Functions.Fail), input, Message.Ints(1)));

        Assert.Equal("Failed on 3.", e.Message);
    }

    [Fact]
    public void TooLongStringIsRefused()
    {
        var input = new Message((Message.Varying, 40, 0));
        var output = new Message((Message.Varying, 8, 0));
        input.Set(0, (short)3);
        "abc"u8.CopyTo(input.Value(0)[2..]);

        Assert.Throws<ArgumentException>(() => Host.Function(nameof(Functions.Exclaim), input, output));
    }

    [Fact]
    public void DecimalThatDoesNotFitIsRefused()
    {
        var input = new Message((Message.Long, 4, -2));
        var output = new Message((Message.Short, 2, -2));
        // 39999 at scale -2 is 399.99; adding a cent gives 400.00, or 40000 unscaled, which
        // exceeds the 32767 a 2-byte field holds.
        input.Set(0, 39999);

        Assert.Throws<ArgumentException>(() => Host.Function(nameof(Functions.AddCent), input, output));
    }
}
