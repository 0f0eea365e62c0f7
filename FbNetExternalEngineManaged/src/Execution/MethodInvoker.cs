/*
 * Calls the chosen static method with the input arguments converted to its parameter types, and
 * returns the result as an IEnumerator.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace FbNetExternalEngineManaged.Execution
{
    internal static class MethodInvoker
    {
        public static IEnumerator InvokeMethod(MethodInfo method, Interop.Argument[] inputs)
        {
            // A void method returns null here.
            return (IEnumerator)method.Invoke(null, FillParameterValues(method, inputs));
        }

        private static object[] FillParameterValues(MethodInfo method, Interop.Argument[] inputs)
        {
            var methodParams = method.GetParameters();
            var values = new object[methodParams.Count()];

            for (var i = 0; i < methodParams.Count(); i++)
            {
                var type = methodParams[i].ParameterType;

                // The index relies on FindMethod having matched the parameter count to the input
                // count. The Argument indexer picks the conversion from the parameter type and
                // throws NotSupportedException for types it doesn't handle.
                values[i] = inputs[i][type];
            }

            return values;
        }
    }
}
