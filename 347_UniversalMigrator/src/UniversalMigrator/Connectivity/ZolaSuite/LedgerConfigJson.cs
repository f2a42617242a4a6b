/*
 * Holds the ledger configuration payload, whose list of accounts may be absent.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record LedgerConfigJson : JsonRecord
{
    public ImmutableArray<LedgerConfigJsonAccount>? Accounts { get; init; }
}
