/*
 * Groups three SyncLookupData tables, for matters, cards and people; each starts as an empty
 * instance, so it is not null after construction.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterCardPersonList;

public record SyncLookup : DisplayRecord
{
    public SyncLookupData<Matter> Matters { get; init; } = new();

    public SyncLookupData<Card> Cards { get; init; } = new();

    public SyncLookupData<Person> People { get; init; } = new();

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder);
}
