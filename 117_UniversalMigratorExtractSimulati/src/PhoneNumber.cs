namespace UniversalMigrator.Extract.Simulation.AI;

using JetBrains.Annotations;

using UniversalMigrator.Storage;

/// <summary>
/// Points to a <see cref="Person"/> via phone
/// </summary>
[PublicAPI]
public class PhoneNumber
{
   /// <summary>
   /// Who or what owns this
   /// </summary>
   public Entity? Owner
   {
      get;
      set;
   }

   /// <summary>
   /// What it it used for
   /// </summary>
   public required PhoneKind Kind
   {
      get;
      init;
   }

   /// <summary>
   /// The country code, prefix, local number, and extension (if given)
   /// </summary>
   public required string Number
   {
      get;
      init;
   }
}
