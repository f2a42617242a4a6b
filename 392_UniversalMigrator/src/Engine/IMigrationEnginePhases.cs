using System;
using System.Collections.Immutable;
using System.Linq;
using System.Collections.Generic;
using Autofac;
using Autofac.Core.Activators.Reflection;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Engine;

/// <summary>
/// A Migration Phase represents a bulk operation within the <see cref="Migrator"/> that occur at the same time, e.g.
/// Setup and Import, allowing Filters to be univerally applied across the same set of phases.
/// This gives each runtime item a program counter... to applications/engines that phasing do not make sense for, these
/// can be queries in turn via enumeration of multiple <see cref="Enum"/>
/// </summary>
public static class IMigrationEnginePhases
{
    /// <summary>
    /// A Locked phase is an action that permits no user selection
    /// </summary>
    /// <param name="values"></param>
    /// <returns></returns>
    public static IMigrationEnginePhase CreateLocked(params IEnumerable<IMigrationEngineAction> values)
    {
        // AsImmutableArray wraps the new array from ToArray without copying, which is sound only
        // because that array is never exposed or changed afterwards.
        return new LockedMigrationEnginePhase
        {
            Items = ImmutableCollectionsMarshal.AsImmutableArray(values.ToArray())
        };
    }

    /// <summary>
    /// An un-locked phase is an action that will require human input before an export as a digital engine
    /// </summary>
    /// <param name="values"></param>
    /// <returns></returns>
    public static IMigrationEnginePhase Create(params IEnumerable<IMigrationEngineAction> values)
    {
        // Same construction as CreateLocked; only the phase type differs, marking this phase as
        // open to user selection rather than locked.
        return new ConfigurableMigrationEnginePhase
        {
            Items = ImmutableCollectionsMarshal.AsImmutableArray(values.ToArray())
        };
    }
}
