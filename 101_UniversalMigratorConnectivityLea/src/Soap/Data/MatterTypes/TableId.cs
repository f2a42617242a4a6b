/*
 * Represents one TableId element whose only mapped data is its Default attribute, held as a
 * string. Printing, hashing and equality use the base plus that one value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Serialization;
using System.Xml.Serialization;
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterTypes;

[XmlRoot(ElementName = "TableId")]
public record TableId : DisplayRecord, IEquatable<TableId>
{
   private readonly string defaultValue;
   /// <summary>
   /// Default is read from an attribute here, whereas Card and DefinableTable read it from a child
   /// element.
   /// </summary>
   [XmlAttribute(AttributeName = "Default")]
   public string Default
   {
      get => defaultValue;
      init => defaultValue = value;
   }

   public override String ToString()
   {
      StringBuilder builder = new StringBuilder();
      builder.Append("TableId");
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
      // Writes "Default = X" after any base output, or "Default = " when the value is null.
      builder.Append("Default");
      builder.Append(" = ");
      builder.Append(Default);
      return true;
   }
   public override Int32 GetHashCode()
   {
      // A single fold step: base hash * -1521134295 + the hash of Default, which is 0 when null.
      return base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(defaultValue);
   }
   public virtual Boolean Equals(TableId? other)
   {
      return (Object)this == other || (base.Equals(other) && EqualityComparer<string>.Default.Equals(defaultValue, other.defaultValue));
   }
}
