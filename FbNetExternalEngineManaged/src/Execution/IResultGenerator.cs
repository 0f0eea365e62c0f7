using FbNetExternalEngineManaged.Interop;

namespace FbNetExternalEngineManaged.Execution
{
    /// <summary>
    /// Generator interface that allows to sequentially produce output rows.
    /// </summary>
    public interface IResultGenerator
    {
        /// <summary>
        /// Sets next row values.
        /// </summary>
        /// <param name="outputs">Output arguments to set.</param>
        /// <returns><see langword="true"/> if row has been set.</returns>
        bool SetNext(Interop.Argument[] outputs);
    }
}
