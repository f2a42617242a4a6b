/*
 * Gives a migration phase an optional, fixed list of engine actions, which GetActions passes on
 * through EmptyIfNull.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Engine;

public record ConfigurableMigrationEnginePhase : DisplayRecord, IMigrationEnginePhase
{
    public ImmutableArray<IMigrationEngineAction>? Items { get; init; }

    public IEnumerable<IMigrationEngineAction> GetActions()
    {
        return Items.EmptyIfNull<IMigrationEngineAction>();
    }
}

/// <summary>
/// Adds no members, so it behaves exactly like its base record.
/// </summary>
public record LockedMigrationEnginePhase : ConfigurableMigrationEnginePhase;
