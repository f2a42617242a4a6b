/*
 * Reads legacy time-entry rows from a database and turns each into an immutable ActivityTime
 * record. ListAsync takes the query text from QueryResource and passes it, with Parser, to
 * LegacyParser.ListAsync, which runs the query and yields one parsed record per row as an async
 * sequence. Parser reads each column from the reader context by its label. The debugger display
 * adds the description and matter id to whatever the base record shows.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MireLia.Legacy
{
    internal partial record ActivityTime : LegacyRecord<long>
    {
        public required long Matter_Id { get; init; }
        public required string InvoiceId { get; init; }
        public required string Staff { get; init; }
        public required string Category { get; init; }
        public required string Description { get; init; }
        public required string Created_By { get; init; }
        public required string Updated_By { get; init; }
        public required bool IsBillable { get; init; }
        public required bool IsBilled { get; init; }
        public required double Duration { get; init; }
        public required decimal HourlyRate { get; init; }
        public required decimal TotalOverride { get; init; }
        public required DateTime? Date { get; init; }
        public required DateTime? Created_At { get; init; }
        public required DateTime? Update_At { get; init; }
    }

    internal partial record ActivityTime : LegacyRecord<long>
    {
        /// <summary>
        /// Extends the base display, placing Description in the data part and Matter_Id in the id
        /// part.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Description)
                .Id.Add(Matter_Id);

        private static ActivityTime Parser(DataReaderParserContext Context)
        {
            // The billed flag is read first because it decides whether the bill id column is read
            // at all.
            var isBilled = Context.TryParseBool(Labels.IsBilled);
            // For an unbilled row the BillId column is ignored and InvoiceId becomes an empty
            // string, so only billed entries carry an invoice reference.
            var invoiceId = isBilled ? Context.TryParseString(Labels.BillId) : string.Empty;

            return new ActivityTime
            {
                Id = Context.TryParseLong(Labels.Id),
                Matter_Id = Context.TryParseLong(Labels.Matter_Id),
                Category = Context.TryParseString(Labels.Category),
                Staff = Context.TryParseString(Labels.Staff),
                Date = Context.TryParseDateTime(Labels.Date).OldIsNull(),
                Description = Context.TryParseString(Labels.Description),
                InvoiceId = invoiceId,
                IsBillable = Context.TryParseBool(Labels.IsBillable),
                IsBilled = isBilled,
                Duration = Context.TryParseDouble(Labels.Duration),
                HourlyRate = Context.TryParseDecimal(Labels.HourlyRate),
                TotalOverride = Context.TryParseDecimal(Labels.TotalOverride),
                Created_At = Context.TryParseDateTime(Labels.Created_At).OldIsNull(),
                Created_By = Context.TryParseString(Labels.Created_By),
                Update_At = Context.TryParseDateTime(Labels.Update_At).OldIsNull(),
                Updated_By = Context.TryParseString(Labels.Updated_By),
            };
        }
    }

    internal partial record ActivityTime : LegacyRecord<long>
    {
        /// <summary>
        /// Builds no query text itself; the SQL comes from QueryResource, and each row is handed to
        /// Parser.
        /// </summary>
        public static IAsyncEnumerable<ActivityTime> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var query = QueryResource.GetActivityTimes();
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token);
        }
    }
}
