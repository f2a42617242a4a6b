/*
 * Holds one invoice payment transaction row as an immutable record whose values are fixed at
 * initialization; optional text columns are nullable strings, while dates, amounts and identifiers
 * are value types.
 */
using CsvHelper;

namespace UniversalMigrator.Extract.EBillity.Agents;

[CsvRecord]
internal partial record class InvoicePaymentTransactionCsv : DisplayRecord
{
    public long InvoicePaymentTransaction_Id { get; init; }
    public DateTime PaymentDate { get; init; }
    public string? Type { get; init; }
    public string? PaymentNotes { get; init; }
    /// <summary>
    /// Stored as decimal, so currency amounts keep exact base-ten digits.
    /// </summary>
    public decimal Amount { get; init; }
    public string? PaymentMethod { get; init; }
    public string? CardName { get; init; }
    public string? CreditCardNo { get; init; }
    public string? AuthorizationCode { get; init; }
    public string? ChequeNo { get; init; }
    /// <summary>
    /// A non-nullable DateTime: when it is not set, it reads as DateTime.MinValue rather than null.
    /// </summary>
    public DateTime ChequeDate { get; init; }
    public string? Bank { get; init; }
    /// <summary>
    /// Reads as 0 when not set, since long cannot be null.
    /// </summary>
    public long TrustAccount_Id { get; init; }
    public string? SourceBank { get; init; }
    public string? SourceBankAccount { get; init; }
    public string? DestinationBank { get; init; }
    public string? DestinationBankAccount { get; init; }
    public DateTime InsertedDate { get; init; }
    public DateTime UpdatedDate { get; init; }
}
