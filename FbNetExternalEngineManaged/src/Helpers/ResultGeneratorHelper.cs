/*
 * Fills one output row from an enumerator: it advances the enumerator, then writes each tuple item
 * of the current element into the output at the same index, with the item's type choosing how the
 * value is encoded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FbNetExternalEngineManaged.Interop;

namespace FbNetExternalEngineManaged.Helpers
{
    internal static class ResultGeneratorHelper
    {
        public static bool SetNext(System.Collections.IEnumerator enumerator, Interop.Argument[] outputs)
        {
            // When the enumerator is exhausted, false ends the rows and the outputs are left
            // unwritten.
            if (!enumerator.MoveNext())
            {
                return false;
            }

            // Output positions map one-to-one to tuple item positions of the current element.
            for (var i = 0; i < outputs.Count(); i++)
            {
                var (type, value) = TupleHelper.GetItemValue(i, enumerator.Current);

                outputs[i][type] = value;
            }

            return true;
        }
    }
}
