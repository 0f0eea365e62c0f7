/*
 * Reads or writes blob contents for the message slot at a given location.
 */
using System.Collections.Generic;

namespace FbNetExternalEngineManaged.Interop;

public interface IBlobHandler
{
    unsafe IReadOnlyList<byte> ReadBlob(void* valueLocation);
    unsafe void WriteBlob(void* valueLocation, IReadOnlyList<byte> data);
}
