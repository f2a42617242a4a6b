/*
 * Shared readers for the audit and key columns of the legacy tables. Each takes a default column
 * name that a caller can override, and Entity's parser relies on those defaults.
 */
using System;

using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EnterpriseAddressBook.Legacy
{
    /// <summary>
    /// Helper methods to map columns to properties when available.
    /// </summary>
    internal static class __DataReaderExtensions
    {
        /// <summary>
        /// Reads ChangeDt by default and passes it through OldIsNull, as Phone does for its own
        /// date columns.
        /// </summary>
        public static DateTime? Updated_At
            (this DataReaderParserContext This, string Column = "ChangeDt")
        =>
            This.TryParseDateTime(Column).OldIsNull();

        public static long? Updated_By
            (this DataReaderParserContext This, string Column = "ChangeBy")
        =>
            This.TryParseLong(Column).DefaultIsNull<long>(0);

        /// <summary>
        /// The key readers return the parsed long directly with no null mapping, unlike Updated_By.
        /// </summary>
        public static long EntityId
            (this DataReaderParserContext This, string Column = "EID")
        => This.TryParseLong(Column);

        public static long EntityTypeId
            (this DataReaderParserContext This, string Column = "ETID")
        => This.TryParseLong(Column);

        public static long EntityTypePropertyId
            (this DataReaderParserContext This, string Column = "ETPID")
        => This.TryParseLong(Column);
    }
}
