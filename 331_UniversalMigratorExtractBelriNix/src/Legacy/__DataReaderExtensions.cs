/*
 * Extensions on DataReaderParserContext for decoding legacy column conventions: a status flag, "0"
 * as an empty ID, and numeric object types. PolymorphicId combines the last two into one
 * reference.
 */
namespace UniversalMigrator.Extract.BelriNix.Legacy;

internal static class __DataReaderExtensions
{
    /// <summary>
    /// Only "T" means inactive. "0", any other text and a missing value all read as active.
    /// </summary>
    public static bool TryParseStatus (this DataReaderParserContext This, string Column = "status")
    {
        return This.TryParseString(Column) switch
        {
            "0" => true,
            "T" => false,
            _ => true,
        };
    }

    /// <summary>
    /// "0" is treated as no ID and becomes ""; any other value passes through unchanged.
    /// </summary>
    public static string TryParseId (this DataReaderParserContext This, string Column)
    {
        return This.TryParseString(Column) switch
        {
            "0" => "",
            var value => value
        };
    }

    public static ObjectType TryParseObjectType (this DataReaderParserContext This, string Column)
    {
        return ObjectTypes.Parse(This.TryParseLong(Column));
    }

    public static PolymorphicReference PolymorphicId(this DataReaderParserContext This, string IdColumn, string TypeColumn)
    {
        return new()
        {
            Id = This.TryParseId(IdColumn),
            Type = This.TryParseObjectType(TypeColumn),
        };
    }
}
