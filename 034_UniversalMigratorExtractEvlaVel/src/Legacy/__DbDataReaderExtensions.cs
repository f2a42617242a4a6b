/*
 * Extension readers on DataReaderParserContext that fix the column name for common fields, so
 * record parsers can call Context.Code() instead of repeating the column string. Each one forwards
 * its Column argument, which defaults to the usual alias, to a typed TryParse call. A query must
 * therefore alias its columns to these defaults, or the caller must pass the real name.
 */
namespace UniversalMigrator.Extract.EvlaVel.Legacy;

static class __DbDataReaderExtensions
{
    /// <summary>
    /// Both long readers use TryParseLong, and TrackReference and RecordId differ only in their
    /// default column.
    /// </summary>
    public static long TrackReference(this DataReaderParserContext Context, string Column = "TrackReference") => Context.TryParseLong(Column);

    public static long RecordId(this DataReaderParserContext Context, string Column = "RecordId") => Context.TryParseLong(Column);

    /// <summary>
    /// Every string reader passes true as the second argument to TryParseString, so all of them
    /// read a column the same way.
    /// </summary>
    public static string ClCode(this DataReaderParserContext Context, string Column = "ClCode") => Context.TryParseString(Column, true);

    public static string Code(this DataReaderParserContext Context, string Column = "CODE") => Context.TryParseString(Column, true);

    public static string CaseCode(this DataReaderParserContext Context, string Column = "CaseCode") => Context.TryParseString(Column, true);

    public static string ActionCode(this DataReaderParserContext Context, string Column = "ActionCode") => Context.TryParseString(Column, true);

    public static string ClassCode(this DataReaderParserContext Context, string Column = "ClassCode") => Context.TryParseString(Column, true);

    public static string ClassDescription(this DataReaderParserContext Context, string Column = "ClassDescription") => Context.TryParseString(Column, true);

    public static string Description(this DataReaderParserContext Context, string Column = "Description") => Context.TryParseString(Column, true);

    public static string Desc(this DataReaderParserContext Context, string Column = "Desc") => Context.TryParseString(Column, true);

    /// <summary>
    /// RetiredYN and RetiredBool both default to RETIRED but use different parsers, TryParseBoolYN
    /// and TryParseBool. Choose the one that matches how the source stores the flag.
    /// </summary>
    public static bool RetiredYN(this DataReaderParserContext Context, string Column = "RETIRED") => Context.TryParseBoolYN(Column);

    public static bool RetiredBool(this DataReaderParserContext Context, string Column = "RETIRED") => Context.TryParseBool(Column);

    public static string Notes(this DataReaderParserContext Context, string Column = "Notes") => Context.TryParseString(Column, true);
}
