using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Box;

namespace UniversalMigrator.Extract.Box.Agents;

/// <summary>
/// Per-item state handed to the conversions: the signed-in API clients.
/// </summary>
internal record AgentContext : DisplayRecord
{
	public required ImmutableArray<ApiClient> ApiClients { get; init; }
}
