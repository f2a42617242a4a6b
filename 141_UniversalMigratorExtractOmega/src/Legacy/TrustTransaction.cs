/*
 * Reads trust transactions from the legacy database through the TRUST_TRANSACTIONS query,
 * following the same pattern as the other legacy records: ListAsync gives the query and the
 * private Parser to LegacyParser, which returns an async sequence. Unlike the time records, these
 * are keyed by a string, and their fields are looked up through the DTIE names rather than IE.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.Omega.Legacy;

using static Storage.Legacy.ParsingExtensions;
using static System.Data.IDataReaderParserContextExtensions;

internal record TrustTransaction : Storage.Legacy.LegacyRecord<string>
{
    public required long BankAccount_Id { get; init; }
    public required string? MatterId { get; init; }
    public required DateOnly? Date { get; init; }
    public required decimal? Amount { get; init; }
    public required string? Description { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(this.Description);

    /// <summary>
    /// The key comes from the TRANSACTION_ID string field, while the bank account id is read as a
    /// long.
    /// </summary>
    private static TrustTransaction Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseString(DTIE.TRANSACTION_ID, true),
            MatterId = Context.TryParseString(DTIE.MATTER_ID, true),
            BankAccount_Id = Context.TryParseLong(DTIE.BANK_ACCOUNT_ID),
            Date = Context.TryParseDateOnly(DTIE.DATE).OldIsNull(),
            Amount = Context.TryParseDecimal(DTIE.AMOUNT),
            Description = Context.TryParseString(DTIE.DESCRIPTION, true),
        };

    public static IAsyncEnumerable<TrustTransaction> ListAsync(string ConnectionString, Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Source = Queries.TRUST_TRANSACTIONS;
        return Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Source, Token);
    }
}
