// Stand-in for the TypeDecoder of the Firebird ADO.NET provider, whose own class is internal: only
// the two members this engine calls, decoding the server's date and time.
namespace FirebirdSql.Data.Common;

internal static class TypeDecoder
{
    /// <summary>
    /// A date is a signed count of days since 17 November 1858.
    /// </summary>
    public static DateTime DecodeDate(int date) => new DateTime(1858, 11, 17).AddDays(date);

    /// <summary>
    /// A time is a count of 1/10000 s since midnight, and a tick is 1/10000000 s.
    /// </summary>
    public static TimeSpan DecodeTime(int time) => TimeSpan.FromTicks(time * 1000L);
}
