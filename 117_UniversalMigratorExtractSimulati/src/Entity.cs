/*
 * Base for named entities: ToString returns Name, which defaults to empty and subclasses may
 * override.
 */
using JetBrains.Annotations;

namespace UniversalMigrator.Extract.Simulation.AI;

using UniversalMigrator.Storage;

[PublicAPI]
public abstract class Entity
{
   public override string ToString() => Name;

   public virtual string Name { get; init; } = "";
}
