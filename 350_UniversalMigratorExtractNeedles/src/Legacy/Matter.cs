/*
 * Streams every row of the Opens table as an immutable Matter record. ListAsync supplies the query
 * and the private Parser to LegacyParser.ListAsync, which calls Parser with a
 * DataReaderParserContext for each row. Parser reads fixed columns by name. It also gathers up to
 * ten numbered custom-field and date columns into dictionaries keyed by their number. Each contact
 * reference is read from a pair of columns, one holding an id and one a location.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Needles.Legacy
{
    internal partial record Matter : LegacyRecord<long>
    {
        /// <summary>
        /// Together with GroupLocation_Id, this holds the CategoryID1 and CategoryID2 values that
        /// form the key of a MatterCategory.
        /// </summary>
        public required long? Group_Id { get; init; }
        public required long? GroupLocation_Id { get; init; }
        public required string? Staff_Created { get; init; }
        public required string? Display_Number { get; init; }
        public required string? Case_Title { get; init; }
        public required string? Synopsis { get; init; }
        public required string? Status { get; init; }
        public required string? PracticeAreaId { get; init; }
        public required string? Special_Note { get; init; }
        public required DateTime? Opened_At { get; init; }
        public required DateTime? Closed_At { get; init; }
        public required DateTime? Limitation_Date { get; init; }
        public required DateTime? Intake_Date { get; init; }
        /// <summary>
        /// Keyed by the number n of the Custom_Field_n column a value came from, for n from 1 to
        /// 10. Only columns that exist and hold a non-blank string appear, so keys can have gaps,
        /// e.g. {2, 7}.
        /// </summary>
        public required ImmutableDictionary<long, string> Staff { get; init; }
        /// <summary>
        /// Keyed by the number n of the Date_n column. Only columns that exist and whose parsed
        /// value is still a DateTime after OldIsNull are kept.
        /// </summary>
        public required ImmutableDictionary<long, DateTime> CaseDates { get; init; }

        public required DateTime? Created_At_Local { get; init; }
        public required DateTime? Updated_At_Local { get; init; }
        /// <summary>
        /// Each contact reference is an id paired with its location, read from two columns by
        /// TryParseIdLocation, and the pair is nullable as a whole.
        /// </summary>
        public required (long Id, long Location)? ReferredByContactId { get; init; }
        public required (long Id, long Location)? JudgeContactId { get; init; }
        public required (long Id, long Location)? ReferredToContactId { get; init; }
        public required (long Id, long Location)? BillToContactId { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Adds the case title as display data and the synopsis as a postfix after whatever the
            // base record shows.
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Case_Title).Postfix.Add(Synopsis);
        }

        private static Matter Parser(DataReaderParserContext Context)
        {
            Dictionary<long, string> Staff = [];
            // The bounds are 1 to 10 inclusive, so a column such as Custom_Field_11 is never read.
            for (var i = 1; i <= 10; i++)
            {
                var Column = $"Custom_Field_{i}";
                // Checking ColumnNames first means only the numbered columns actually present in
                // this result set are read.
                if (Context.ColumnNames.Contains(Column))
                {
                    var v = Context.TryParseString(Column, true);
                    // Null and blank strings are skipped, so Staff never holds an empty entry.
                    if (v is not null && v.IsNotBlank()) Staff[i] = v;
                }
            }

            Dictionary<long, DateTime> CaseDates = [];
            for (var i = 1; i <= 10; i++)
            {
                var Column = $"Date_{i}";
                if (Context.ColumnNames.Contains(Column))
                {
                    // The type pattern keeps a date only when the result is a non-null DateTime.
                    if (Context.TryParseDateTime(Column).OldIsNull() is DateTime v) CaseDates[i] = v;
                }
            }

            // Most properties take their values from columns with different names, e.g. Idno to
            // Id, Cat1 to PracticeAreaId, Open_Date to Opened_At and Date_Open to
            // Created_At_Local.
            return new Matter
            {
                Id = Context.TryParseLong("Idno"),
                PracticeAreaId = Context.TryParseString("Cat1", true),
                Group_Id = Context.TryParseLong("CategoryID1"),
                GroupLocation_Id = Context.TryParseLong("CategoryID2"),
                Created_At_Local = Context.TryParseDateTime("Date_Open").OldIsNull(),
                Updated_At_Local = Context.TryParseDateTime("Date_Updated").OldIsNull(),
                Opened_At = Context.TryParseDateTime("Open_Date").OldIsNull(),
                Closed_At = Context.TryParseDateTime("Date_Closed").OldIsNull(),
                Staff_Created = Context.TryParseString("Staff_Open", true),
                Intake_Date = Context.TryParseDateTime("Intake_Date", "Date_Open"),
                Limitation_Date = Context.TryParseDateTime("Date_Limitation"),
                CaseDates = CaseDates.ToImmutableDictionary(),
                Staff = Staff.ToImmutableDictionary(),
                Display_Number = Context.TryParseString("File_No", true),
                Status = Context.TryParseString("File_Status", true),
                Special_Note = Context.TryParseString("Special_Note", true),
                Case_Title = Context.TryParseString("File_Name", true),
                Synopsis = Context.TryParseString("File_Short_Title", true),
                ReferredByContactId = Context.TryParseIdLocation("ReferredBy", "ReferredByLocation"),
                JudgeContactId = Context.TryParseIdLocation("Judge", "JudgeLocation"),
                ReferredToContactId = Context.TryParseIdLocation("ReferredTo", "ReferredToLocation"),
                BillToContactId = Context.TryParseIdLocation("BillTo", "BillToLocation")
            };
        }

        /// <summary>
        /// Rows are produced as the returned sequence is enumerated.
        /// </summary>
        public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // SELECT * lets Parser's ColumnNames checks see whichever numbered columns the table
            // has.
            var Query = "SELECT * FROM Opens";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
        }
    }
}
