/*
 * Extension methods on DataReaderParserContext that read the audit, description, code, status and
 * key-field columns shared by legacy tables. Each one has a default column name that a caller can
 * override, and each passes the read to the context's TryParse methods.
 */
using System;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Legacy
{
    static class DataReaderParserContextExtensions
    {
		public static DateTime? Created_At(this DataReaderParserContext This, string Column = "CreatedDate") => This.TryParseDateTime(Column).OldIsNull();
        public static string? Created_By(this DataReaderParserContext This, string Column = "CreatedUser") => This.TryParseString(Column);
        public static string? Updated_By(this DataReaderParserContext This, string Column = "EditedUser") => This.TryParseString(Column);
        public static DateTime? Updated_At(this DataReaderParserContext This, string Column = "EditedDate") => This.TryParseDateTime(Column).OldIsNull();

        public static string? Description(this DataReaderParserContext This, string Column = "Description") => This.TryParseString(Column);
        public static string? ReferenceCode(this DataReaderParserContext This, string Column = "CodeID") => This.TryParseString(Column);
        /// <summary>
        /// A null or unrecognised status string falls through to the discard arm of
        /// EntityStatuses.Parse, so this returns Unknown instead of throwing.
        /// </summary>
        public static EntityStatus Status(this DataReaderParserContext This, string Column = "Status") => EntityStatuses.Parse(This.TryParseString(Column)!);
        public static long KeyFieldId(this DataReaderParserContext This, string Column = "KeyFieldID") => This.TryParseLong(Column);
        /// <summary>
        /// Reads the same default column as Status, but as a bool through TryParseBool.
        /// </summary>
        public static bool IsActive(this DataReaderParserContext This, string Column = "Status") => This.TryParseBool(Column);
    }
}
