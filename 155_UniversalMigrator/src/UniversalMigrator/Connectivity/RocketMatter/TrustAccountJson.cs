/*
 * Holds one trust ledger entry read from JSON. Debit and Credit may be null, but Balance may not.
 * GetId returns the entry's own Id, so JsonBase<long> code keys it per entry.
 */
using System;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record TrustAccountJson : JsonBase<long>
{
    public long Id { get; init; }
    public string? AccountName { get; init; }
    public string? Client { get; init; }
    public DateTime Date { get; init; }
    public string? Description { get; init; }
    public decimal? Debit { get; init; }
    public decimal? Credit { get; init; }
    /// <summary>
    /// Balance is a double while Debit and Credit are decimals, so arithmetic mixing them needs an
    /// explicit conversion.
    /// </summary>
    public double Balance { get; init; }
    public string? CurrencySymbol { get; init; }
    public bool IsConfirmed { get; init; }
    public bool IsDefault { get; init; }
    public long LedgerId { get; init; }
    public long TrustLedgerAction { get; init; }
    public long MatterId { get; init; }
    public long InvoiceId { get; init; }
    public long BatchId { get; init; }

    public override long GetId() => Id;
}
