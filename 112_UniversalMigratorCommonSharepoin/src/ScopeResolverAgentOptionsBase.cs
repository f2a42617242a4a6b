/*
 * Holds the scope-resolver settings: enabled on construction, with the list Ids to resolve.
 */
using System.Collections.Immutable;

using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.Sharepoint.Agents;

public abstract record ScopeResolverAgentOptionsBase : AgentOptionsBase
{
    protected ScopeResolverAgentOptionsBase()
    {
        Enabled = true;
    }
    
    /// <summary>
    /// Leaving this empty lets the resolver pick the single shared list.
    /// </summary>
    public ImmutableArray<string> ListIds { get; init; } = ImmutableArray<string>.Empty;
}
