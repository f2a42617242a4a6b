/*
 * Record carrying the API client into each agent conversion. Its print and copy members are
 * written by hand so ApiClient appears in the display text and carries over on copies.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Connectivity.CasePacer;

namespace UniversalMigrator.Extract.CasePacer.Agents;

internal record AgentContext : DisplayRecord
{
    public required ApiClient ApiClient { get; init; }

    protected override Boolean PrintMembers(StringBuilder builder)
    {
        // The separator is added only when the base printed members.
        if (base.PrintMembers(builder)) builder.Append(", ");
        builder.Append(nameof(ApiClient)); builder.Append(" = "); builder.Append((Object?)ApiClient);
        return true;
    }

    [SetsRequiredMembers]
    protected AgentContext(AgentContext original) : base(original)
    {
        ApiClient = original.ApiClient;
    }
}
