/*
 * Gives the legacy parsers short, named readers for column names that recur across legacy tables,
 * so a parser can call Context.Id() or Context.Created_At() instead of repeating column strings.
 * Each reader wraps one TryParseLong, TryParseString, TryParseBool or TryParseDateTime call. Its
 * Column parameter defaults to the usual name and can be overridden when a table names the column
 * differently. The two audit-date readers also pass their result through OldIsNull.
 */
using System;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TeamConnect.Legacy
{
    internal static class __DataReaderParserContextExtensions
    {
        #region Custom

        /// <summary>
        /// Reads primary_key by default and returns a non-nullable long, unlike the nullable
        /// foreign-key readers below.
        /// </summary>
        public static long Id(this DataReaderParserContext This, string Column = "primary_key")
        {
            return This.TryParseLong(Column);
        }

        /// <summary>
        /// Returns non-nullable long, like Id, and reads the version column by default.
        /// </summary>
        public static long VersionId(this DataReaderParserContext This, string Column = "version")
        {
            return This.TryParseLong(Column);
        }

        public static long? ContactId(this DataReaderParserContext This, string Column = "contact_id")
        {
            return This.TryParseLong(Column);
        }

        public static string Name(this DataReaderParserContext This, string Column = "name")
        {
            return This.TryParseString(Column);
        }

        public static long? DisplayOrder(this DataReaderParserContext This, string Column = "display_order")
        {
            return This.TryParseLong(Column);
        }

        public static long? Parent_Id(this DataReaderParserContext This, string Column = "parent_id")
        {
            return This.TryParseLong(Column);
        }

        public static long? User_Id(this DataReaderParserContext This, string Column = "user_id")
        {
            return This.TryParseLong(Column);
        }

        /// <summary>
        /// The parsed created_on value goes through OldIsNull before it is returned, as modified_on
        /// does in Updated_At.
        /// </summary>
        public static DateTime? Created_At(this DataReaderParserContext This, string Column = "created_on")
        {
            return This.TryParseDateTime(Column).OldIsNull();
        }

        public static DateTime? Updated_At(this DataReaderParserContext This, string Column = "modified_on")
        {
            return This.TryParseDateTime(Column).OldIsNull();
        }

        public static long? Created_By_Id(this DataReaderParserContext This, string Column = "created_by_id")
        {
            return This.TryParseLong(Column);
        }

        public static long? Created_OnBehalfOf_Id(this DataReaderParserContext This, string Column = "created_on_behalf_of_id")
        {
            return This.TryParseLong(Column);
        }

        public static long? Updated_By_Id(this DataReaderParserContext This, string Column = "modified_by_id")
        {
            return This.TryParseLong(Column);
        }

        /// <summary>
        /// Returns a plain bool from is_active, so callers get no null case.
        /// </summary>
        public static bool IsActive(this DataReaderParserContext This, string Column = "is_active")
        {
            return This.TryParseBool(Column);
        }

        public static long? Type_Id(this DataReaderParserContext This, string Column = "type_id")
        {
            return This.TryParseLong(Column);
        }

        public static long? Note_Id(this DataReaderParserContext This, string Column = "note_id")
        {
            return This.TryParseLong(Column);
        }

        public static long? Project_Id(this DataReaderParserContext This, string Column = "project_id")
        {
            return This.TryParseLong(Column);
        }

        public static long? Application_Id(this DataReaderParserContext This, string Column = "application_id")
        {
            return This.TryParseLong(Column);
        }

        /// <summary>
        /// The default column is default_category_id, not category_id. Tables with another category
        /// column must pass its name.
        /// </summary>
        public static long? Category_Id(this DataReaderParserContext This, string Column = "default_category_id")
        {
            return This.TryParseLong(Column);
        }

        public static long? DocumentFolder_Id(this DataReaderParserContext This, string Column = "document_folder_id")
        {
            return This.TryParseLong(Column);
        }

        public static long? ApprovalStatus_Id(this DataReaderParserContext This, string Column = "approval_status_id")
        {
            return This.TryParseLong(Column);
        }

        #endregion

    }
}
