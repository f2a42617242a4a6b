/*
 * Carries the API client that the base agent passes into each subclass injection call.
 */
using System.Diagnostics.CodeAnalysis;

using UniversalMigrator.Connectivity.NetDocuments;

#nullable enable

namespace UniversalMigrator.Inject.NetDocuments;

internal record AgentContext : DisplayRecord
{
	public required ApiClient ApiClient { get; init; }
}
