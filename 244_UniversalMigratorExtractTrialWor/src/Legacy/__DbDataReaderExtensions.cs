/*
 * Named readers for the column kinds that legacy parsers share. Each one wraps a TryParse call on
 * the context and by default reads the column named after the method.
 */
namespace UniversalMigrator.Extract.TrialWorks.Legacy;

internal static class __DbDataReaderExtensions
{
    /// <summary>
    /// Context.IsDeleted() reads the "IsDeleted" column. Pass Column to read a flag stored under
    /// another name.
    /// </summary>
    public static bool IsDeleted(this DataReaderParserContext Context, string Column = nameof(IsDeleted))
        => Context.TryParseBool(Column);

    /// <summary>
    /// The default column is "Id", and the value is read as a string, for tables whose key is not
    /// numeric.
    /// </summary>
    public static string IdString(this DataReaderParserContext Context, string Column = "Id")
        => Context.TryParseString(Column);

    public static string Description(this DataReaderParserContext Context, string Column = nameof(Description))
        => Context.TryParseString(Column);

    /// <summary>
    /// This overload reads by position instead of name, for results whose description column has no
    /// fixed name.
    /// </summary>
    public static string Description(this DataReaderParserContext Context, int Ordinal)
        => Context.TryParseString(Ordinal);

    public static string LastModifiedBy(
        this DataReaderParserContext Context,
        string Column = nameof(LastModifiedBy))
        => Context.TryParseString(Column);

    public static string CreateUser(
        this DataReaderParserContext Context,
        string Column = nameof(CreateUser))
        => Context.TryParseString(Column);

    /// <summary>
    /// DateCreated and LastModifiedDate both read through TryParseDateTime. This base does no time
    /// zone step.
    /// </summary>
    public static DateTime DateCreated(
        this DataReaderParserContext Context,
        string Column = nameof(DateCreated))
        => Context.TryParseDateTime(Column);

    public static DateTime LastModifiedDate(
        this DataReaderParserContext Context,
        string Column = nameof(LastModifiedDate))
        => Context.TryParseDateTime(Column);
}
