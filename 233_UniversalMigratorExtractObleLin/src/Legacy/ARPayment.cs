/*
 * Reads accounts-receivable payment rows from a legacy database into ArPayment records, turning
 * the free-text entry type into a PaymentEntryType value along the way. ListAsync passes the
 * payments list query and the private Parser to LegacyParser.ListAsync, which runs Parser against
 * each row. Parser relies on PaymentEntryTypes.Parse for the entry type and on the shared context
 * helpers for every other column.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

internal static class PaymentEntryTypes
{
    /// <summary>
    /// Upper-cases the input with the invariant culture, so matching ignores case without depending
    /// on the current locale. Apart from case, the text must equal a label exactly, spaces
    /// included. For example, "Rev Ret Used" becomes "REV RET USED" and maps to RevRetUsed, while
    /// any label not listed falls to Unknown instead of throwing.
    /// </summary>
    public static PaymentEntryType Parse(string Input)
    {
        string Test = Input.ToUpperInvariant();

        return Test switch
        {
            "ADJUST" => PaymentEntryType.Adjust,
            "CREDIT" => PaymentEntryType.Credit,
            "DEPOSIT" => PaymentEntryType.Deposit,
            "NO CLIENT" => PaymentEntryType.NoClient,
            "PAYMENT" => PaymentEntryType.Payment,
            "REVADJ" => PaymentEntryType.RevAdj,
            "REVCRED" => PaymentEntryType.RevCred,
            "REVERSE DEPOSIT" => PaymentEntryType.ReverseDeposit,
            "REVPAY" => PaymentEntryType.ReversePay,
            "REFND CRE" => PaymentEntryType.RefundCRE,
            "RETAINER" => PaymentEntryType.Retainer,
            "RETAINER USED" => PaymentEntryType.RetainerUsed,
            "REFUND DEP" => PaymentEntryType.RefundDEP,
            "TRAN" => PaymentEntryType.Tran,
            "TRAN CRE" => PaymentEntryType.TranCre,
            "TRAN RET" => PaymentEntryType.TranRet,
            "TRAN DEP" => PaymentEntryType.TranDep,
            "CREDIT USED" => PaymentEntryType.CreditUsed,
            "DEPOSIT USED" => PaymentEntryType.DepositUsed,
            "REV CREDIT USED" => PaymentEntryType.RevCreditUsed,
            "REV RET" => PaymentEntryType.RevRet,
            "REV RET USED" => PaymentEntryType.RevRetUsed,
            _ => PaymentEntryType.Unknown
        };
    }
}


/// <summary>
/// The key is the pair of the raw InvoiceId and KeyField column values, so the pair, not either
/// value alone, identifies a payment row.
/// </summary>
internal record ArPayment : AuditRecord<(long Invoice, long KeyField)>
{
    public required long? InvoiceId { get; init; }
    public required long? KeyFieldId { get; init; }
    public required long? BankId { get; init; }
    public required DateTime? PaymentDate { get; init; }
    public required decimal? Amount { get; init; }
    public required bool IsReversed { get; init; }
    public required PaymentEntryType PaymentEntryType { get; init; }
    public required string? CheckNumber { get; init; }
    public required string? ReferenceTo { get; init; }
    public required string? UseDepositFor { get; init; }

    private static ArPayment Parser(DataReaderParserContext Context) => new()
    {
        Id = (Context.TryParseLong(LegacyColumns.arpayment.InvoiceId), Context.TryParseLong(LegacyColumns.arpayment.KeyField)),
        IsReversed = Context.TryParseBool(LegacyColumns.arpayment.IsReversed),
        PaymentDate = Context.TryParseDateTime(LegacyColumns.arpayment.PaymentDate).OldIsNull(),
        Amount = Context.TryParseDecimal(LegacyColumns.arpayment.Amount),
        InvoiceId = Context.TryParseLong(LegacyColumns.arpayment.InvoiceId).DefaultIsNull(0),
        KeyFieldId = Context.TryParseLong(LegacyColumns.arpayment.originalKeyField).DefaultIsNull(0),
        BankId = Context.TryParseLong(LegacyColumns.arpayment.BankId).DefaultIsNull(0),
        PaymentEntryType = PaymentEntryTypes.Parse(Context.TryParseString(LegacyColumns.arpayment.entryType, true)),
        CheckNumber = Context.TryParseString(LegacyColumns.arpayment.CheckNumber, true),
        ReferenceTo = Context.TryParseString(LegacyColumns.arpayment.ReferenceTo, true),
        UseDepositFor = Context.TryParseString(LegacyColumns.arpayment.UseDepositFor, true),
        Created_At = Context.Created_At(LegacyColumns.arpayment.dateRecorded),
        Created_By_Login = Context.Created_By(LegacyColumns.arpayment.userRecorded),
        Updated_At = Context.Updated_At(LegacyColumns.arpayment.lastEditTime),
        Updated_By_Login = Context.Updated_By(LegacyColumns.arpayment.lastEditUser)
    };

    /// <summary>
    /// Returns an async stream consumed with await foreach. The token is passed straight to
    /// LegacyParser, which handles cancellation of the query.
    /// </summary>
    public static IAsyncEnumerable<ArPayment> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string QueryFrom = LegacyQueries.arpayment.ListQuery_Payments;
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryFrom, Token);
    }
}
