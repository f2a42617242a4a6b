/*
 * Holds the DefinableTables element as a list of repeated DefinableTable children, with no wrapper
 * element between them. Its string, hash and equality members cover the base and that single list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Serialization;
using System.Xml.Serialization;
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterTypes;

[XmlRoot(ElementName = "DefinableTables")]
public record DefinableTables : DisplayRecord, IEquatable<DefinableTables>
{
   private readonly List<DefinableTable> definableTableList;
   [XmlElement(ElementName = "DefinableTable")]
   public List<DefinableTable> DefinableTable
   {
      get => definableTableList;
      init => definableTableList = value;
   }

   public override String ToString()
   {
      StringBuilder builder = new StringBuilder();
      builder.Append("DefinableTables");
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
      builder.Append("DefinableTable");
      builder.Append(" = ");
      // This prints the list's type name, not the tables it holds.
      builder.Append(DefinableTable);
      return true;
   }
   public override Int32 GetHashCode()
   {
      // The hash comes from the list reference, not its items, so mutating the list leaves the
      // hash unchanged.
      return base.GetHashCode() * -1521134295 + EqualityComparer<List<DefinableTable>?>.Default.GetHashCode(definableTableList);
   }
   public virtual Boolean Equals(DefinableTables? other)
   {
      // Lists are compared by reference. Two DefinableTables with equal entries in separate lists
      // are unequal.
      return (Object)this == other || (base.Equals(other) && EqualityComparer<List<DefinableTable>?>.Default.Equals(definableTableList, other.definableTableList));
   }
}
