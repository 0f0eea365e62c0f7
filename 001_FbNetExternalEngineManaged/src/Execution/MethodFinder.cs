using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using FbNetExternalEngineManaged.Helpers;

namespace FbNetExternalEngineManaged.Execution
{
    internal static class MethodFinder
    {
        public static MethodInfo FindMethod(Assembly assembly, string name, int inputsCount, int outputsCount)
        {
            var (typeName, methodName) = ParseRoutineName(name);

            // The type lookup is case-sensitive and returns null instead of throwing when nothing
            // matches.
            var type = assembly.GetType(typeName, false, false);
            if (type == null)
            {
                throw new ArgumentException($"Cannot find type '{typeName}' in assembly '{assembly}'.");
            }

            var methodInfo = type.GetMethods()
                .Where(x => x.IsStatic && x.IsPublic)
                .Where(x => x.Name == methodName)
                .Where(x => MatchesInputs(x, inputsCount) && MatchesOutputs(x, outputsCount))
                .FirstOrDefault();

            if (methodInfo == null)
            {
                throw new ArgumentException($"Cannot find appropriate method '{methodName}' in type '{typeName}' in assembly '{assembly}'.");
            }

            return methodInfo;
        }

        private static bool MatchesInputs(MethodInfo methodInfo, int inputsCount)
        {
            return methodInfo.GetParameters().Count() == inputsCount;
        }

        private static bool MatchesOutputs(MethodInfo methodInfo, int outputsCount)
        {
            var returnType = methodInfo.ReturnType;

            // A method producing rows must return IEnumerator<T> where T is a tuple whose size
            // equals the output count.
            if (returnType.IsGenericType)
            {
                if (returnType.GetGenericTypeDefinition() != typeof(IEnumerator<>))
                {
                    return false;
                }

                var firstGenericType = returnType.GetGenericArguments().First();

                if (!TupleHelper.IsTuple(firstGenericType))
                {
                    return false;
                }

                return TupleHelper.GetSize(firstGenericType) == outputsCount;
            }
            else
            {

                // A method with no outputs must return void; such methods then get a null
                // enumerator from MethodInvoker.
                return methodInfo.ReturnType == typeof(void) && outputsCount == 0;
            }
        }

        private static (string typeName, string methodName) ParseRoutineName(string routineName)
        {
            // The greedy first group splits at the last dot: "A.B.C.M" gives type "A.B.C" and
            // method "M". A name with no dot fails to match.
            var match = Regex.Match(routineName, @"(.+)\.([^.]+)");
            if (!match.Success)
            {
                throw new ArgumentException($"Unable to parse type name and method name from '{routineName}'.");
            }

            var typeName = match.Groups[1].Value;
            var methodName = match.Groups[2].Value;

            return (typeName, methodName);
        }
    }
}
