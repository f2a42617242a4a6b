/*
 * Builds the set of distinct time-entry categories from legacy rows, with the category text
 * serving as both the record's Id and its ReferenceCode.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MireLia.Legacy
{
    internal partial record ActivityTimeCategory : LegacyRecord<string>
    {
        public required string ReferenceCode { get; init; }
    }

    internal partial record ActivityTimeCategory : LegacyRecord<string>
    {
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(ReferenceCode);

        private static ActivityTimeCategory Parser(DataReaderParserContext Context)
        {
            // Both properties come from the same Category column, so two rows with the same
            // category produce records with equal values.
            var result = new ActivityTimeCategory
            {
                Id = Context.TryParseString(Labels.Category),
                ReferenceCode = Context.TryParseString(Labels.Category),
            };

            return result;
        }
    }

    internal partial record ActivityTimeCategory : LegacyRecord<string>
    {
        public static IAsyncEnumerable<ActivityTimeCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var query = QueryResource.GetActivityCategoryTimes();
            // Distinct relies on record value equality to collapse those repeated categories into
            // one record each.
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, query, Token).Distinct();
        }
    }
}
