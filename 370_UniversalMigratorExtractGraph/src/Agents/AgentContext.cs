/*
 * Carries the API client list passed to each subclass conversion call.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Extract.Graph.Agents;

internal record AgentContext : DisplayRecord
{
	public required ImmutableArray<ApiClient> ApiClients { get; init; }
}
