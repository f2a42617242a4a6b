/*
 * Reads the BANKACCOUNT table as a stream of immutable records holding a subject, a reference
 * code, an account number and an archived flag. ListAsync pairs a select over the whole table with
 * the private Parser, which LegacyParser applies to each row. The debugger display adds only the
 * subject to the base display.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy
{
    internal record BankAccount
        : LegacyRecord<long>
    {
        public required string? Subject { get; init; }
        public required string? ReferenceCode { get; init; }
        public required string? AccountNumber { get; init; }
        public required bool IsArchived { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Data
                .Add(Subject);

        /// <summary>
        /// Text columns stay nullable as read, while ARCHIVED becomes a non-nullable flag through
        /// TryParseBool.
        /// </summary>
        private static BankAccount Parser(DataReaderParserContext Context) => new()
        {
            Id = Context.TryParseLong("ID"),
            ReferenceCode = Context.TryParseString("REFERENCE_CODE"),
            Subject = Context.TryParseString("SUBJECT"),
            AccountNumber = Context.TryParseString("ACCOUNT_NUMBER"),
            IsArchived = Context.TryParseBool("ARCHIVED")
        };

        public static IAsyncEnumerable<BankAccount> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var sql = "select * from BANKACCOUNT";
            return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
        }
    }
}
