/*
 * Immutable JSON-shaped record describing one client trust account, with its balances and status
 * flags, identified through JsonBase<Int64>.
 */
using UniversalMigrator.Data.Json;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record TrustAccountResponseJsonClientTrustAccountDetail :
    JsonBase<Int64>
{
    public Int64 Id { get; init; }
    public String? Name { get; init; }
    public Boolean IsDefault { get; init; }
    public Boolean IsClosed { get; init; }
    public Boolean IsDeleted { get; init; }
    public Decimal TrustBalance { get; init; }
    public String? CurrencySymbol { get; init; }
    public Int64? ClientId { get; init; }
    public String? ClientName { get; init; }
    public Decimal PendingBalance { get; init; }

    /// <summary>
    /// Overrides GetId so base-class code calling it receives this record's Id value.
    /// </summary>
    public override Int64 GetId() => Id;
}
