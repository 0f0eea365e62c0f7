namespace Example;

/// <summary>
/// create function increment_integer(input int) returns int
///     external name 'Example!Example.Functions.IncrementInteger' …
/// </summary>
public static class Functions
{
    public static int? IncrementInteger(int? i) => i + 1;
}

/// <summary>
/// create procedure increment_integer(input int) returns (original int, new int)
///     external name 'Example!Example.Procedures.IncrementInteger' …
/// </summary>
public static class Procedures
{
    public static IEnumerator<(int?, int?)> IncrementInteger(int? i)
    {
        yield return (i, i + 1);
    }
}
