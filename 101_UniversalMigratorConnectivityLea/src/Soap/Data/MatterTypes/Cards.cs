/*
 * Wraps the Cards XML element. Because XmlElement sits on the list with no XmlArray, each Card is
 * a repeated <Card> child directly under <Cards>, and all of them are collected into one list.
 * Printing, hashing and equality cover the base plus this list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Serialization;
using System.Xml.Serialization;
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterTypes;

[XmlRoot(ElementName = "Cards")]
public record Cards : DisplayRecord, IEquatable<Cards>
{
   private readonly List<Card> cardList;
   [XmlElement(ElementName = "Card")]
   public List<Card> Card
   {
      get => cardList;
      init => cardList = value;
   }

   public override String ToString()
   {
      StringBuilder builder = new StringBuilder();
      builder.Append("Cards");
      builder.Append(" { ");
      if (PrintMembers(builder))
      {
         builder.Append(' ');
      }
      builder.Append('}');
      return builder.ToString();
   }
   protected override Boolean PrintMembers(StringBuilder builder)
   {
      if (base.PrintMembers(builder))
      {
         builder.Append(", ");
      }
      builder.Append("Card");
      builder.Append(" = ");
      // Append(object) calls List.ToString, which gives the list's type name rather than its
      // cards.
      builder.Append(Card);
      return true;
   }
   public override Int32 GetHashCode()
   {
      // The list contributes an identity-based hash. Adding or removing cards does not change it,
      // but replacing the list instance does.
      return base.GetHashCode() * -1521134295 + EqualityComparer<List<Card>?>.Default.GetHashCode(cardList);
   }
   public virtual Boolean Equals(Cards? other)
   {
      // The default comparer for List uses reference identity. Two Cards holding equal cards in
      // different list instances are therefore not equal.
      return (Object)this == other || (base.Equals(other) && EqualityComparer<List<Card>?>.Default.Equals(cardList, other.cardList));
   }
}
