/*
 * Finds the public static method that a routine name refers to and checks that its signature fits
 * the routine's input and output counts. Every lookup goes through the private FindMethod, which
 * resolves the type, filters methods by name and a signature predicate, and throws
 * ArgumentException when nothing matches. FindMethod counts every parameter as an input.
 * FindFunctionMethod and FindProcedureMethod allow one trailing IExecutionContext and also return
 * the output argument types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using FbNetExternalEngineIntegration.ExecutionContext;
using FbNetExternalEngineManaged.Argument;
using FbNetExternalEngineManaged.Helpers;
using FbNetExternalEngineManaged.Method;

namespace FbNetExternalEngineManaged.Execution
{
    internal static class MethodFinder
    {
        public static MethodInfo FindMethod(Assembly assembly, string name, int inputsCount, int outputsCount)
        {
            var (typeName, methodName) = ParseRoutineName(name);

            // Here every parameter counts as an input, so a trailing IExecutionContext parameter
            // would make the count miss.
            return FindMethod(assembly, typeName, methodName, x => MatchesInputs(x, inputsCount) && MatchesOutputs(x, outputsCount));
        }

        public static MethodFinderResult<object> FindFunctionMethod(Assembly assembly, string typeName, string methodName, int inputsCount)
        {
            // A function's single output is its return value.
            var method = FindMethod(assembly, typeName, methodName,
                x => MatchesArgumentInputs(x, inputsCount) && x.ReturnType.IsValidForArgument());

            // The result lists exactly one output type, taken from the method's return type.
            return new MethodFinderResult<object>(method, inputsCount, new[] { method.ReturnType.ToArgumentType() });
        }

        public static MethodFinderResult<IEnumerator> FindProcedureMethod(Assembly assembly, string typeName, string methodName, int inputsCount, int outputsCount)
        {
            var method = FindMethod(assembly, typeName, methodName,
                x => MatchesArgumentInputs(x, inputsCount) && MatchesOutputs(x, outputsCount));

            // A void procedure has no outputs. Otherwise the return type has passed MatchesOutputs
            // as IEnumerator<T>, and the output types are T's tuple element types, in order.
            var outputTypes = method.ReturnType == typeof(void)
                ? Array.Empty<ArgumentType>()
                : TupleHelper.GetTupleTypes(method.ReturnType.GetGenericArguments().First()).Select(x => x.ToArgumentType()).ToArray();

            return new MethodFinderResult<IEnumerator>(method, inputsCount, outputTypes);
        }

        private static MethodInfo FindMethod(Assembly assembly, string typeName, string methodName, Func<MethodInfo, bool> matches)
        {
            // Lookup is case-sensitive and yields null instead of throwing, so the null check
            // below reports the error.
            var type = assembly.GetType(typeName, false, false);
            if (type == null)
            {
                throw new ArgumentException($"Cannot find type '{typeName}' in assembly '{assembly}'.");
            }

            // Overloads with the same name are told apart only by the predicate; if several match,
            // the first one GetMethods returns is taken.
            var methodInfo = type.GetMethods()
                .Where(x => x.IsStatic && x.IsPublic)
                .Where(x => x.Name == methodName)
                .Where(matches)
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

        /// <summary>
        /// The inputs come in order, each of a supported type, and may be followed by one
        /// IExecutionContext parameter, which is not an input.
        /// </summary>
        private static bool MatchesArgumentInputs(MethodInfo methodInfo, int inputsCount)
        {
            var parameters = methodInfo.GetParameters();
            var withContext = parameters.Length > 0 && parameters.Last().ParameterType == typeof(IExecutionContext);

            // Example: (int? a, string b, IExecutionContext ctx) with inputsCount 2 gives 3 - 1 =
            // 2, and only the first two parameters are checked for supported types.
            return parameters.Length - (withContext ? 1 : 0) == inputsCount
                && parameters.Take(inputsCount).All(x => x.ParameterType.IsValidForArgument());
        }

        private static bool MatchesOutputs(MethodInfo methodInfo, int outputsCount)
        {
            var returnType = methodInfo.ReturnType;

            // A method producing rows must return IEnumerator<T> where T is a tuple whose size
            // equals the output count, and whose elements are of supported types.
            if (returnType.IsGenericType)
            {
                // A non-generic IEnumerator return, or any generic type other than IEnumerator<>,
                // fails here, so rows must come through the generic interface. Example:
                // IEnumerator<(int?, string)> matches an output count of 2.
                if (returnType.GetGenericTypeDefinition() != typeof(IEnumerator<>))
                {
                    return false;
                }

                var firstGenericType = returnType.GetGenericArguments().First();

                if (!TupleHelper.IsTuple(firstGenericType))
                {
                    return false;
                }

                return TupleHelper.GetSize(firstGenericType) == outputsCount
                    && TupleHelper.GetTupleTypes(firstGenericType).All(x => x.IsValidForArgument());
            }
            else
            {

                // Without a generic enumerator the method can only be a void routine with no
                // outputs.
                return methodInfo.ReturnType == typeof(void) && outputsCount == 0;
            }
        }

        private static (string typeName, string methodName) ParseRoutineName(string routineName)
        {
            // The greedy first group splits at the last dot, so "Ns.Type.Method" gives type
            // "Ns.Type" and method "Method". A name with no dot, or with nothing after the last
            // dot, fails.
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
