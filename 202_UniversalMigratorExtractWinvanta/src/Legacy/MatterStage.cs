/*
 * Lists each distinct, non-empty matter stage found in the Matters table as a lookup record. The
 * SQL drops null and empty stages, and Parser turns each remaining value into a record.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Winvantage.Legacy
{
    internal record MatterStage : LegacyRecord<string>
    {
        public required string Subject { get; init; }
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base
                .GetDebuggerDisplayBuilder(Builder)
                .Data
                .Add(Subject);
        /// <summary>
        /// Id and Subject come from the same column, so each stage text is also its own key.
        /// </summary>
        private static MatterStage Parser(DataReaderParserContext Context)
            => new()
            {
                Id = Context.TryParseString(MigrationProperty.MatterSubject, Quote: true),
                Subject = Context.TryParseString(MigrationProperty.MatterSubject, Quote: true),
            };
        public static IAsyncEnumerable<MatterStage> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            const string Sql = """
                SELECT DISTINCT(Matters.Stage) MatterSubject FROM Matters WHERE Matters.Stage IS NOT NULL AND Matters.Stage <> '';
                """;
            // Distinct compares records by value, so records built from the same stage text
            // collapse into one.
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token).Distinct();
        }
    }
}
