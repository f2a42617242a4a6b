/*
 * Reads rows of the legacy Activity table and turns each one into an immutable Activity record.
 * ListAsync builds the SELECT text for the given schema and hands it to LegacyParser.ListAsync
 * together with the static Parser delegate. Parser then maps each row's columns to the record's
 * properties through DataReaderParserContext helpers.
 */
using System.Collections.Immutable;
using System.Diagnostics;
using UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage.Legacy.Refinements;

namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
    /// <summary>
    /// Id, Codes and CustomValuesByColumn are not declared here; they are inherited through
    /// ExtendableRecord and set by Parser alongside the properties below.
    /// </summary>
    record Activity : ExtendableRecord
    {
        public required string ContactId { get; init; }
        public required string MatterId { get; init; }
        public required string InvoiceId { get; init; }
        public required string ActivityCategoryReferenceCode { get; init; }
        /// <summary>
        /// The nullable dates can hold no value, and Parser passes each one through OldIsNull
        /// before assigning it.
        /// </summary>
        public required DateTime? Bill_Date_Local { get; init; }
        public required DateTime? Date_Local { get; init; }
        /// <summary>
        /// The three durations are never null; each is parsed from its own column with the
        /// MinutesAndSeconds format.
        /// </summary>
        public required TimeSpan Duration_Default { get; init; }
        public required TimeSpan Duration_NoCharge { get; init; }
        public required TimeSpan Duration_NonBillable { get; init; }
        public required decimal Quantity { get; init; }
        public required string Description { get; init; }
        public required ImmutableArray<string> Primary_Staff_Initials { get; init; }
        public required ActivityBillingType BillingType { get; init; }
        public required ActivityType Type { get; init; }
        public required decimal Rate { get; init; }
        public required decimal Total { get; init; }
        public required bool Archived { get; init; }
        public required string PcLaw_Id { get; init; }
        public required string PcLaw_Contact_Id { get; init; }
        public required string PcLaw_Contact_ReferenceCode { get; init; }
        public required string PcLaw_Matter_Id { get; init; }
        public required string PcLaw_Matter_ReferenceCode { get; init; }
        public required DateTime? Created_At_Local { get; init; }
        public required DateTime? Updated_At_Local { get; init; }

        /// <summary>
        /// Extends the base debugger display by adding the activity Type as type text and the
        /// Description as data text.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add(Type)
                .Data.Add(Description);

        /// <summary>
        /// Builds one Activity from the current row. Text columns are read with TryParseString,
        /// passing true as the second argument. Date_Local combines two columns, RecordDate and
        /// RecordTime, into one value; the created and updated times are likewise built from column
        /// pairs.
        /// </summary>
        static Activity Parser(DataReaderParserContext Context)
            => new()
            {
                Id = Context.TmId("RecordNumber"),
                ContactId = Context.TmContactId("ContactRecordNumber"),
                MatterId = Context.TmMatterId("MatterRecordNumber"),
                InvoiceId = Context.TryParseString("xInvRecord", true),
                ActivityCategoryReferenceCode = Context.TryParseString("CategoryCode", true),
                Bill_Date_Local = Context.TmDate("BillDate").OldIsNull(),
                Date_Local = Context.TmDateTime("RecordDate", "RecordTime").OldIsNull(),
                Duration_Default = Context.TryParseTimeSpan("ActDuration", TimeSpanFormat.MinutesAndSeconds),
                Duration_NoCharge = Context.TryParseTimeSpan("NCDuration", TimeSpanFormat.MinutesAndSeconds),
                Duration_NonBillable = Context.TryParseTimeSpan("NBDuration", TimeSpanFormat.MinutesAndSeconds),
                Quantity = Context.TryParseDecimal("ActQty"),
                Rate = Context.TryParseDecimal("ActRate"),
                Total = Context.TryParseDecimal("ActAmt"),
                Description = Context.TmDescription("Description"),
                Primary_Staff_Initials = Context.Primary_Staff_Initials("UserInitials"),
                BillingType = ActivityBillingTypes.Parse(Context.TryParseString("Type", true)),
                Type = ActivityTypes.Parse(Context.TryParseString("ActType", true)),
                Archived = Context.TmArchived("xArchive"),
                Codes = Context.TmCCode("CCode"),
                CustomValuesByColumn = Context.CustomFields(EntitySchemas.Activity.CustomFields),
                PcLaw_Id = Context.TryParseString("xAct", true),
                PcLaw_Contact_Id = Context.TryParseString("xBill", true),
                PcLaw_Contact_ReferenceCode = Context.TryParseString("BillUniqueName", true),
                PcLaw_Matter_Id = Context.TryParseString("xTable", true),
                PcLaw_Matter_ReferenceCode = Context.TryParseString("TableUniqueName", true),
                Created_At_Local = Context.TmCreatedAt("EntryDate", "EntryTime").OldIsNull(),
                Updated_At_Local = Context.TmUpdatedAt("TimeStamp", "TimeChanged").OldIsNull()
            };

        /// <summary>
        /// Returns an async stream of parsed records; the Token is passed through to
        /// LegacyParser.ListAsync.
        /// </summary>
        public static IAsyncEnumerable<Activity> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, string Schema, CancellationToken Token = default)
        {
            // Each ']' in Schema is doubled so that it cannot end the bracketed identifier early,
            // so "a]b" becomes [a]]b]. The query returns every column plus a DateOnly column
            // holding BillDate cast to DATE.
            var Query = @$"SELECT *, CAST(BillDate AS DATE) AS [DateOnly] FROM [{Schema?.Replace("]", "]]")}].[Activity]";
            // Parser is passed as a delegate, and LegacyParser.ListAsync applies it to each row
            // the query returns.
            return LegacyParser.ListAsync<Activity>(ConnectionString, ConnectionType, Parser, Query, Token);
        }
    }
}
