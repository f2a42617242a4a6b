namespace UniversalMigrator.Extract.Simulation.AI;

using JetBrains.Annotations;

using UniversalMigrator.Storage;

/// <summary>
/// Points to a <see cref="Person"/> via email
/// </summary>
[PublicAPI]
public class EmailAddress
{
   /// <summary>
   /// The owner of this
   /// </summary>
   public Entity? Owner
   {
      get;
      set;
   }

   /// <summary>
   /// Work or home
   /// </summary>
   public required PlaceKind Kind
   {
      get;
      init;
   }

   /// <summary>
   /// The rest of the address
   /// </summary>
   public required string Address
   {
      get;
      init;
   }
}
