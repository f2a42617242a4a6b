/*
 * Read the four audit columns shared by the legacy tables, using their usual column names unless
 * the caller passes another Field. User ids are read as strings, and both dates pass through
 * OldIsNull, as the calendar times do.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal static class DataReaderParserContextExtensions
{
    public static string? Created_By( this DataReaderParserContext This, string Field = "create_user_id" )
    {
        return This.TryParseString( Field, true );
    }

    public static string? Updated_By( this DataReaderParserContext This, string Field = "maint_user_id" )
    {
        return This.TryParseString( Field, true );
    }

    public static DateTime? Created_At( this DataReaderParserContext This, string Field = "create_date" )
    {
        return This.TryParseDateTime( Field ).OldIsNull();
    }

    public static DateTime? Updated_At( this DataReaderParserContext This, string Field = "maint_date" )
    {
        return This.TryParseDateTime( Field ).OldIsNull();
    }
}
