/*
 * Output of scope resolution: the resolved cabinet in Value, possibly null, and the cabinets
 * shared by all clients in All, empty by default. The debugger display shows Value.
 */
namespace UniversalMigrator.Common.NetDocuments.Agents;

using System.Collections.Immutable;
using UniversalMigrator.Connectivity.NetDocuments;

public record ScopeResolverAgentResults : DisplayRecord
{
    public CabinetJson Value { get; init; }
    public ImmutableList<CabinetJson> All { get; init; } = [];

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
                                                                                            .Add(this.Value);
}
