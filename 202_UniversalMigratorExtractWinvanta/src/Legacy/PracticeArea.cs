/*
 * Lists the distinct practice area names, in lower case, as lookup records whose key is the name
 * itself. ListAsync runs the query through LegacyParser.ListAsync, and Parser builds one record
 * per returned name.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Winvantage.Legacy
{
    internal record PracticeArea : LegacyRecord<string>
    {
        public required string Subject { get; init; }
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base
                .GetDebuggerDisplayBuilder(Builder)
                .Data
                .Add(Subject);
        /// <summary>
        /// Id and Subject both take the lower-cased name, so the name doubles as the key.
        /// </summary>
        private static PracticeArea Parser(DataReaderParserContext Context)
            => new()
            {
                Id = Context.TryParseString(MigrationProperty.PracticeArea, Quote: true),
                Subject = Context.TryParseString(MigrationProperty.PracticeArea, Quote: true),
            };
        public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            // LOWER folds case before DISTINCT, so names such as "Tax" and "tax" come back as one
            // row.
            const string Sql = """
                SELECT DISTINCT(LOWER(Practice_Areas.Name)) PracticeArea FROM Practice_Areas;
                """;
            // Distinct collapses any records that still compare equal after parsing.
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token).Distinct();
        }
    }
}
