using System.Reflection;
using FbNetExternalEngineManaged.Argument;
using FbNetExternalEngineManaged.Interop;

namespace FbNetExternalEngineManaged.Method;

/// <summary>
/// A user's method that matched an entry point, with the kinds of its inputs and outputs.
/// </summary>
public sealed class MethodFinderResult<T>
{
    private readonly MethodInfo _method;
    private readonly ArgumentType[] _inputTypes;

    /// <summary>
    /// One entry per output field, in order.
    /// </summary>
    public ArgumentType[] OutputTypes { get; }

    internal MethodFinderResult(MethodInfo method, int inputsCount, ArgumentType[] outputTypes)
    {
        _method = method;
        _inputTypes = method.GetParameters().Take(inputsCount).Select(x => x.ParameterType.ToArgumentType()).ToArray();
        OutputTypes = outputTypes;
    }

    /// <summary>
    /// A parameter after the inputs is the trailing IExecutionContext. An exception thrown by the
    /// method is passed on as itself.
    /// </summary>
    public T Invoke(Arguments inputs, IStatementExecutor statementExecutor)
    {
        var values = new object?[_method.GetParameters().Length];
        for (var i = 0; i < _inputTypes.Length; i++)
        {
            values[i] = inputs.GetValue(i, _inputTypes[i]);
        }

        if (values.Length > _inputTypes.Length)
        {
            values[^1] = new Integration.ExecutionContext(statementExecutor);
        }

        return (T)_method.Invoke(null, BindingFlags.DoNotWrapExceptions, null, values, null)!;
    }
}
