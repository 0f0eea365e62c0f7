using System;
using System.Collections.Generic;
using System.Linq;
using FbNetExternalEngineManaged.Interop;

namespace FbNetExternalEngineManaged.Helpers
{
    internal static class ResultGeneratorHelper
    {
        public static bool SetNext(System.Collections.IEnumerator enumerator, Interop.Argument[] _outputs)
        {
            if (!enumerator.MoveNext())
            {
                return false;
            }

            // Output positions map one-to-one to tuple item positions of the current element.
            for (var i = 0; i < _outputs.Count(); i++)
            {
                var (type, value) = TupleHelper.GetItemValue(i, enumerator.Current);

                _outputs[i][type] = value;
            }

            return true;
        }
    }
}
