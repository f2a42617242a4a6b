using JetBrains.Annotations;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// A person's connection to a matter
/// </summary>
[PublicAPI]
public record PersonRole
{
   /// <summary>
   /// The name of the role
   /// </summary>
   public required string Name
   {
      get;
      init;
   }
}
