/*
 * Lets invoked methods run statement text and step through its results.
 */
using FbNetExternalEngineManaged.Argument;

namespace FbNetExternalEngineManaged.Interop;

public interface IStatementExecutor
{
    Arguments Execute(string statement);
    bool FetchNext();
    void End();
}
