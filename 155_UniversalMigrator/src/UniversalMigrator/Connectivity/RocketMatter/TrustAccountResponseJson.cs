/*
 * Wraps a trust-account response: an optional list of ledger entries plus a count and decimal
 * totals. GetId keys the whole response by ClientTrustAccountId, not by any entry's Id.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record TrustAccountResponseJson : JsonBase<long>
{
    /// <summary>
    /// This is a nullable ImmutableArray, so it stays null when the list is absent; check HasValue
    /// before enumerating.
    /// </summary>
    public ImmutableArray<TrustAccountJson>? TrustAccounts { get; init; }

    public long Count { get; init; }

    public TrustAccountResponseJsonClientTrustAccountDetail? ClientTrustAccountDetail { get; init; }

    public string? CurrencySymbol { get; init; }
    public decimal TotalAmountInTrust { get; init; }
    public decimal TotalPendingWithdrawal { get; init; }
    public decimal TotalRemainingTrust { get; init; }
    public decimal PendingInvoicing { get; init; }
    public long ClientTrustAccountId { get; init; }
    public bool CachedResult { get; init; }
    public bool IsDirty { get; init; }
    public bool Success { get; init; }

    public override long GetId() => ClientTrustAccountId;
}
