using System.Collections;
using FbNetExternalEngineManaged.Helpers;
using FbNetExternalEngineManaged.Interop;

namespace FbNetExternalEngineManaged.Execution.AppDomains
{
    /// <summary>
    /// Result generator for AppDomain operations.
    /// </summary>
    public class AppDomainResultGenerator : System.MarshalByRefObject, IResultGenerator
    {
        private IEnumerator _enumerator;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="enumerator">Result enumerator.</param>
        public AppDomainResultGenerator(IEnumerator enumerator)
        {
            _enumerator = enumerator;
        }

        /// <summary>
        /// Sets next row values.
        /// </summary>
        /// <param name="outputs">Output arguments to set.</param>
        /// <returns><see langword="true"/> if row has been set.</returns>
        public bool SetNext(Interop.Argument[] outputs)
        {
            // Each call advances the user's enumerator inside its own domain.
            return ResultGeneratorHelper.SetNext(_enumerator, outputs);
        }
    }
}
