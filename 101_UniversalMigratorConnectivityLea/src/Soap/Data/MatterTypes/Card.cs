/*
 * Maps one Card XML element to an immutable record whose four child elements (Type, Table_TableId,
 * Order, Default) are read as plain strings through init-only properties. ToString, PrintMembers,
 * GetHashCode and Equals each walk the same four backing fields in the same order after the
 * DisplayRecord base. A field added here has to be added to each of them, or printing, hashing and
 * equality will drift apart.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Serialization;
using System.Xml.Serialization;
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterTypes;

[XmlRoot(ElementName = "Card")]
public record Card : DisplayRecord, IEquatable<Card>
{
   private readonly string type;
   private readonly string tableTableId;
   private readonly string order;
   private readonly string defaultValue;
   [XmlElement(ElementName = "Type")]
   public string Type
   {
      get => type;
      init => type = value;
   }
   [XmlElement(ElementName = "Table_TableId")]
   public string TableTableId
   {
      get => tableTableId;
      init => tableTableId = value;
   }
   [XmlElement(ElementName = "Order")]
   public string Order
   {
      get => order;
      init => order = value;
   }
   [XmlElement(ElementName = "Default")]
   public string Default
   {
      get => defaultValue;
      init => defaultValue = value;
   }

   /// <summary>
   /// Produces the form "Card { ... }". PrintMembers here always returns true, so a space is always
   /// added before the closing brace.
   /// </summary>
   public override String ToString()
   {
      StringBuilder builder = new StringBuilder();
      builder.Append("Card");
      builder.Append(" { ");
      if (PrintMembers(builder))
      {
         builder.Append(' ');
      }
      builder.Append('}');
      return builder.ToString();
   }
   /// <summary>
   /// Base members come first, followed by ", " only when the base reports that it wrote something.
   /// A null string appends nothing, so a null Type prints as "Type = , TableTableId = ...".
   /// </summary>
   protected override Boolean PrintMembers(StringBuilder builder)
   {
      if (base.PrintMembers(builder))
      {
         builder.Append(", ");
      }
      builder.Append("Type");
      builder.Append(" = ");
      builder.Append(Type);
      builder.Append(", ");
      builder.Append("TableTableId");
      builder.Append(" = ");
      builder.Append(TableTableId);
      builder.Append(", ");
      builder.Append("Order");
      builder.Append(" = ");
      builder.Append(Order);
      builder.Append(", ");
      builder.Append("Default");
      builder.Append(" = ");
      builder.Append(Default);
      return true;
   }
   /// <summary>
   /// Folds the base hash and each field's hash as h = h * -1521134295 + fieldHash, in field order,
   /// wrapping on overflow; a null field hashes to 0. Swapping the values of Order and Default
   /// changes the result. String hashes vary between processes, so the value must not be stored.
   /// </summary>
   public override Int32 GetHashCode()
   {
      return (((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(type)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(tableTableId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(order)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(defaultValue);
   }
   /// <summary>
   /// The same instance short-circuits to true. Otherwise the base must be equal and all four
   /// strings must match ordinally, where two nulls count as equal.
   /// </summary>
   public virtual Boolean Equals(Card? other)
   {
      return (Object)this == other || (base.Equals(other) && EqualityComparer<string>.Default.Equals(type, other.type) && EqualityComparer<string>.Default.Equals(tableTableId, other.tableTableId) && EqualityComparer<string>.Default.Equals(order, other.order) && EqualityComparer<string>.Default.Equals(defaultValue, other.defaultValue));
   }
}
