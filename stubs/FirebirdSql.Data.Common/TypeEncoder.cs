// Stand-in for the TypeEncoder of the Firebird ADO.NET provider, whose own class is internal: only
// the two members this engine calls, encoding the server's date and time.
namespace FirebirdSql.Data.Common;

internal static class TypeEncoder
{
    /// <summary>
    /// A date is a signed count of days since 17 November 1858.
    /// </summary>
    public static int EncodeDate(DateTime date) => (date.Date - new DateTime(1858, 11, 17)).Days;

    /// <summary>
    /// A time is a count of 1/10000 s since midnight, and a tick is 1/10000000 s.
    /// </summary>
    public static int EncodeTime(TimeSpan time) => (int)(time.Ticks / 1000);
}
