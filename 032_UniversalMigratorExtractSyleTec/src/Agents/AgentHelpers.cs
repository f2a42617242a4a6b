/*
 * Copies an entity's creation and update times and authors onto a frame's original packet or onto
 * a packet itself. The frame overload that takes several entities picks one of them and passes it
 * to the single-entity overload.
 */
namespace UniversalMigrator.Extract.SyleTec.Agents;
using System.Linq;
using UniversalMigrator.Storage;
using Legacy;

internal static class AgentHelpers
{
   public static Frame<T> WithMeta<T>( this Frame<T> This , params IEntity[] Values ) where T: Packet, new()
   {
      // The first non-null entity wins, so (null, a, b) gives a. When there is none, Value is null
      // and the frame comes back unchanged.
      var Value = Values.EmptyIfNull().WhereIsNotNull().FirstOrDefault();
      return This.WithMeta( Value );
   }
   public static Frame<T> WithMeta<T>( this Frame<T> This , IEntity? Value ) where T: Packet, new()
   {
      Frame<T> Output = This;
      // Both the frame and the entity must be present. Otherwise Output is returned as received,
      // with no metadata copied.
      if( This is { } And && Value is { } Ent )
      {
         Output.Original.Created.At = Ent.Created_At == default ? default : Ent.Created_At;
         Output.Original.Updated.At = Ent.Updated_At == default ? default : Ent.Updated_At;
         // The author id is formatted as text before FromUser, so an id of 42 reaches it as "42".
         Output.Original.Created.By = PolymorphicIds.FromUser( $"{Ent.Created_By}" );
         Output.Original.Updated.By = PolymorphicIds.FromUser( $"{Ent.Updated_By}" );
      }
      return Output;
   }
   /// <summary>
   /// As for a frame: the entity's dates and authors go on the packet itself.
   /// </summary>
   public static T WithMeta<T>( this T This , IEntity? Value ) where T: Packet
   {
      if( Value is { } Ent )
      {
         This.Created.At = Ent.Created_At;
         This.Updated.At = Ent.Updated_At;
         This.Created.By = PolymorphicIds.FromUser( $"{Ent.Created_By}" );
         This.Updated.By = PolymorphicIds.FromUser( $"{Ent.Updated_By}" );
      }
      return This;
   }
}
