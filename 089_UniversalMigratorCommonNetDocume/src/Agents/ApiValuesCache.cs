/*
 * Collection counterpart of ApiValueCache; subclasses read the required API clients and resolved
 * cabinet through protected getters.
 */
#nullable disable


namespace UniversalMigrator.Common.NetDocuments.Agents;


public abstract class ApiValuesCache<TJson> : AsyncArray<TJson>
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    public required ScopeResolverAgentResults ResolvedCabinet { protected get; init; }
}
