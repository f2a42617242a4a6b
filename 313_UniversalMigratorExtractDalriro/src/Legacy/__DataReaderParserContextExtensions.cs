/*
 * Extension methods on the row parser context that hold the default legacy column names for common
 * fields, so record parsers can call Context.Name() or Context.Created_At() without repeating
 * names. Each method takes an optional column argument for tables that use a different name. Text
 * columns are read with singleWhitespaceIfEmpty set, and both timestamp readers pass their value
 * through OldIsNull(null), so they treat dates the same way.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal static class __DataReaderParserContextExtensions
{
    /// <summary>
    /// Returns a non-nullable long, unlike Created_By_Id and the other key readers, which return
    /// long? from the same call.
    /// </summary>
    public static long Id(this DataReaderParserContext This, string Column = "Id")
    {
        return This.TryParseLong(Column);
    }

    public static string? Name(this DataReaderParserContext This, string Column = "Name")
    {
        return This.TryParseString(Column, singleWhitespaceIfEmpty: true);
    }

    public static string? Description(this DataReaderParserContext This, string Column = "Description")
    {
        return This.TryParseString(Column, singleWhitespaceIfEmpty: true);
    }

    /// <summary>
    /// The legacy column is "CreatedOn". The OldIsNull(null) step matches Updated_At exactly.
    /// </summary>
    public static DateTime? Created_At(this DataReaderParserContext This, string Column = "CreatedOn")
    {
        return This.TryParseDateTime(Column).OldIsNull(null);
    }

    public static long? Created_By_Id(this DataReaderParserContext This, string Column = "CreatedBy_Id")
    {
        return This.TryParseLong(Column);
    }

    public static DateTime? Updated_At(this DataReaderParserContext This, string Column = "ModifiedOn")
    {
        return This.TryParseDateTime(Column).OldIsNull(null);
    }

    public static long? Updated_By_Id(this DataReaderParserContext This, string Column = "ModifiedBy_Id")
    {
        return This.TryParseLong(Column);
    }

    /// <summary>
    /// Returns a plain bool, so callers cannot tell a missing value from false; IsDeleted works the
    /// same way.
    /// </summary>
    public static bool IsActive(this DataReaderParserContext This, string Column = "Active")
    {
        return This.TryParseBool(Column);
    }

    /// <summary>
    /// The method name differs from its default column, which is "Key".
    /// </summary>
    public static string? ReferenceCode(this DataReaderParserContext This, string Column = "Key")
    {
        return This.TryParseString(Column, singleWhitespaceIfEmpty: true);
    }

    public static string? CustomFieldXML(this DataReaderParserContext This, string Column = "CustomFieldXML")
    {
        return This.TryParseString(Column, singleWhitespaceIfEmpty: true);
    }

    public static bool IsDeleted(this DataReaderParserContext This, string Column = "Deleted")
    {
        return This.TryParseBool(Column);
    }

    public static long? DisplayOrder(this DataReaderParserContext This, string Column = "DisplayOrder")
    {
        return This.TryParseLong(Column);
    }
}
