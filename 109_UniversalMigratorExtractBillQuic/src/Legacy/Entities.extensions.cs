/*
 * Parser extensions for column names that the legacy rows share. They read the last-updated date
 * and the inactive flag, with default column names.
 */
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.BillQuick.Legacy;

internal static class __DataReaderParserContextExtensions
{
    public static DateOnly? Updated_At(this DataReaderParserContext This, string Column = "lastupdated") => This.TryParseDateOnly(Column).OldIsNull();


    public static bool IsInactive(this DataReaderParserContext This, string Column = "isinactive") => This.TryParseBool(Column);
}
