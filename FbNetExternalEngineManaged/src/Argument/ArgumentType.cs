/*
 * Byte-sized codes for the CLR types a message slot can be read or written as, starting at 1.
 */
namespace FbNetExternalEngineManaged.Argument;

public enum ArgumentType: byte
{
    Int = 1,
    String,
    Short,
    Long,
    DateTime,
    TimeSpan,
    Bool,
    Float,
    Double,
    Decimal,
    Binary
}
