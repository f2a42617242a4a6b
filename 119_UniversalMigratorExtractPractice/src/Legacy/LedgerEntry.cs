/*
 * Maps each row of the ledger-entry list query into an immutable LedgerEntry record. ListAsync
 * passes the connection details, the PET_LedgerEntry_List query and the private Parser to
 * LegacyParser.ListAsync, and returns that method's async sequence. Parser reads columns by the
 * names imported from PracticeEvolve.Constants and fills the audit fields from the same context.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static PracticeEvolve.Constants;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal record LedgerEntry : AuditRecord<long>
{
    public required long LedgerId { get; init; }
    /// <summary>
    /// The four link ids are nullable. Each raw value goes through DefaultIsNull(0) before it is
    /// stored, while LedgerId is kept exactly as parsed.
    /// </summary>
    public required long? TransactionId { get; init; }
    public required long? DisbursementSetId { get; init; }
    public required long? JournalEntryId { get; init; }
    public required long? InvoiceId { get; init; }

    public required DateTime Date { get; init; }
    public required bool IsDebit { get; init; }
    public required bool IsReversal { get; init; }
    public required decimal Amount { get; init; }

    public required string Subject { get; init; }

    /// <summary>
    /// Builds on the base display by adding Subject as data, the debit and reversal flags as status
    /// expressions, and Amount as a postfix flag.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject)
            .Status.AddExpression(IsDebit, _IsDebit)
            .Status.AddExpression(IsReversal, _IsReversal)
            .Postfix.AddFlag(Amount, _Amount);
    }

    /// <summary>
    /// Every required property must be set in this initializer. A new required member will not
    /// compile until it is read here.
    /// </summary>
    static LedgerEntry Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(_Id),
        LedgerId = Context.TryParseLong(_Ledger_Id),
        TransactionId = Context.TryParseLong(_Transaction_Id).DefaultIsNull(0),
        DisbursementSetId = Context.TryParseLong(_DisbursementSet_Id).DefaultIsNull(0),
        JournalEntryId = Context.TryParseLong(_JournalEntry_Id).DefaultIsNull(0),
        InvoiceId = Context.TryParseLong(_Invoice_Id).DefaultIsNull(0),
        Date = Context.TryParseDateTime(_ItemDate),
        Subject = Context.TryParseString(_Subject),
        Amount = Context.TryParseDecimal(_Amount),
        IsDebit = Context.TryParseBool(_IsDebit),
        IsReversal = Context.TryParseBool(_IsReversal),
        UniqueId = Context.UniqueId(),
        Created_At = Context.CreatedOn(),
        Updated_At = Context.LastUpdatedOn(),
        Created_By_UserName = Context.CreatedBy(),
        Updated_By_UserName = Context.LastUpdatedBy(),
    };

    public static IAsyncEnumerable<LedgerEntry> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
        )
    {
        string Query = PET_LedgerEntry_List;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }
}
