/*
 * Reads picklist items from the legacy database. Each item belongs to a category identified by a
 * string id, and PicklistItemCategoryIds holds a fixed set of such ids as named strings. Parser
 * maps one row into a PicklistItem, and ListAsync passes it with the Query_Picklist text to
 * LegacyParser.ListAsync.
 */
using static UniversalMigrator.Extract.BelriNix.Legacy.Queries;

namespace UniversalMigrator.Extract.BelriNix.Legacy
{
    /// <summary>
    /// Each value is a lower-case, hyphenated GUID string. Because these are plain strings, ordinal
    /// equality with a category id read from the database holds only if that id uses the same form.
    /// </summary>
    internal static class PicklistItemCategoryIds
    {
        /// <summary>
        /// Null is the all-f id, listed alongside the named categories; it is a string value and
        /// not a C# null.
        /// </summary>
        public static String Null { get; } = "ffffffff-ffff-ffff-ffff-ffffffffffff";
        public static String DocType { get; } = "201aa3a7-e2fc-4c1c-abd2-e14b42f3aad9";
        public static String DocClass { get; } = "506e45ac-4506-447a-9809-b5dfefac411b";
        public static String Ethnicity { get; } = "e75ff566-5afb-43e3-bb18-4c9f025dbd74";
        public static String Gender { get; } = "a3fb435e-d9ff-4f88-acd6-d034b2b7532a";
        public static String MaritalStatus { get; } = "07f0348e-82b9-4c06-b92c-9a64b4fdbb0a";
        public static String Generation { get; } = "98d241ca-69bd-48d3-a72f-ef4057a33ab2";
        public static String Salutation { get; } = "d489e46f-019a-493c-8e1a-2651e622fde5";
        public static String Title { get; } = "ee64d5c3-a082-4e42-a954-b9a89479961f";
        public static String ClosedReason { get; } = "156cf01e-4b16-45f4-8514-a8cfa4bc6eed";
        public static String Location { get; } = "e559e59e-4ce8-42a3-a32b-2416ba96d923";
        public static String PracticeArea1 { get; } = "ded65bab-d96d-4e9c-9848-d8eefa90e90a";
        public static String PracticeArea2 { get; } = "1060e75b-f95e-4557-b017-9bdb0ce4631d";
        public static String PracticeArea3 { get; } = "93c7a5a8-0ed6-4a19-8b1d-3977c28f28d4";
        public static String MatterCategory { get; } = "b24c6524-3959-455d-845d-c1ab45561b00";
        public static String CalendarEntryCategory { get; } = "2c865bd8-57b8-4b9c-bf76-f8833569559f";
        public static String TimeActivityTemplate { get; } = "61b9f0d7-6cef-4c4a-b947-6a88819f136a";
        public static String ExpenseActivityTemplate { get; } = "12655903-8913-40cd-bf9c-a8c50f0b3633";
        public static String TaskCategory { get; } = "55112f16-9b58-45ad-a63b-850ec06dbc96";
    }

    internal record PicklistItem : LegacyRecord<string>
    {
        public required String PicklistItemCategoryId { get; init; }
        public required String Subject { get; init; }
        /// <summary>
        /// Read through TryParseStatus and shown by the debugger display as enabled or disabled.
        /// </summary>
        public required Boolean Status { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject).Status.IsEnabled(Status);

        /// <summary>
        /// The category id is read with TryParseString, unlike the item's own Id, which goes
        /// through TryParseId.
        /// </summary>
        private static PicklistItem Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.TryParseId(Query_Picklist_Id),
            PicklistItemCategoryId = Context.TryParseString(Query_Picklist_Picklist_Item_Category_Id),
            Subject = Context.TryParseString(Query_Picklist_Subject),
            Status = Context.TryParseStatus(Query_Picklist_Status)
        };

        public static IAsyncEnumerable<PicklistItem> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var query = Query_Picklist;

            return LegacyParser.ListAsync<PicklistItem>(ConnectionString, ConnectionType, Parser, query, Token);
        }
    }
}
