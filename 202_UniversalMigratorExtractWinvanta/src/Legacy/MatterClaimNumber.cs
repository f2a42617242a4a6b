/*
 * Streams every row of the Matter_ClaimNumbers table as a record that ties one claim number to the
 * id of its matter. ListAsync passes the SQL text and the private Parser to
 * LegacyParser.ListAsync, which returns the rows as an async sequence. Parser builds one record
 * per row, reading each column as a quoted string.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.Winvantage.Legacy
{
    internal record MatterClaimNumber : LegacyRecord<string>
    {
        public required string Matter_Id { get; init; }
        public required string ClaimNumber { get; init; }
        /// <summary>
        /// Adds the claim number after whatever the base record already puts in the debugger
        /// display.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base
                .GetDebuggerDisplayBuilder(Builder)
                .Data
                .Add(ClaimNumber);
        /// <summary>
        /// Parser reads Id and Matter_Id through EntityRelationship keys and the claim number
        /// through a MigrationProperty key.
        /// </summary>
        private static MatterClaimNumber Parser(DataReaderParserContext Context)
            => new()
            {
                Id = Context.TryParseString(EntityRelationship.Id, Quote: true),
                Matter_Id = Context.TryParseString(EntityRelationship.Matter_Id, Quote: true),
                ClaimNumber = Context.TryParseString(MigrationProperty.ClaimNumber, Quote: true),
            };
        public static IAsyncEnumerable<MatterClaimNumber> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            const string Sql = """
                SELECT
                    Matter_ClaimNumbers.Id id,
                    Matter_ClaimNumbers.Matter_Id matter_id,
                    Matter_ClaimNumbers.ClaimNumber claim_number
                FROM Matter_ClaimNumbers;
                """;
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
        }
    }
}
