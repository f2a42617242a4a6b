/*
 * Base for caches that produce one value, supplying the required API clients and resolved cabinet;
 * Cabinet is null when ResolvedCabinet is.
 */
#nullable disable

using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;


public abstract class ApiValueCache<TJson> : AsyncValue<TJson>
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    public required ScopeResolverAgentResults ResolvedCabinet { protected get; init; }

    public CabinetJson Cabinet => ResolvedCabinet?.Value;
}
