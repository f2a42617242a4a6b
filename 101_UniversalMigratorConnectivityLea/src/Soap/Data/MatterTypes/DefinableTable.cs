/*
 * Maps a DefinableTable element with DefinableTableId, Order and Default children, all kept as
 * strings and set only at initialization. ToString, PrintMembers, GetHashCode and Equals follow
 * these three fields in the same order after the base, so a change to the fields must touch all
 * four.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Serialization;
using System.Xml.Serialization;
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterTypes;

[XmlRoot(ElementName = "DefinableTable")]
public record DefinableTable : DisplayRecord, IEquatable<DefinableTable>
{
   private readonly string definableTableId;
   private readonly string order;
   /// <summary>
   /// default is a C# keyword, so the value lives in defaultValue and is exposed as Default for the
   /// Default element.
   /// </summary>
   private readonly string defaultValue;
   [XmlElement(ElementName = "DefinableTableId")]
   public string DefinableTableId
   {
      get => definableTableId;
      init => definableTableId = value;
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

   public override String ToString()
   {
      StringBuilder builder = new StringBuilder();
      builder.Append("DefinableTable");
      builder.Append(" { ");
      if (PrintMembers(builder))
      {
         builder.Append(' ');
      }
      builder.Append('}');
      return builder.ToString();
   }
   /// <summary>
   /// With DefinableTableId "7", Order "1" and Default null, this writes "DefinableTableId = 7,
   /// Order = 1, Default = " after any base output.
   /// </summary>
   protected override Boolean PrintMembers(StringBuilder builder)
   {
      if (base.PrintMembers(builder))
      {
         builder.Append(", ");
      }
      builder.Append("DefinableTableId");
      builder.Append(" = ");
      builder.Append(DefinableTableId);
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
   public override Int32 GetHashCode()
   {
      // Three fold steps follow the base hash: each multiplies by -1521134295 and adds the field
      // hash, wrapping on overflow. Field order is part of the result.
      return ((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(definableTableId)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(order)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(defaultValue);
   }
   public virtual Boolean Equals(DefinableTable? other)
   {
      // After the reference and base checks, the fields are compared one by one, and && stops at
      // the first mismatch.
      return (Object)this == other || (base.Equals(other) && EqualityComparer<string>.Default.Equals(definableTableId, other.definableTableId) && EqualityComparer<string>.Default.Equals(order, other.order) && EqualityComparer<string>.Default.Equals(defaultValue, other.defaultValue));
   }
}
