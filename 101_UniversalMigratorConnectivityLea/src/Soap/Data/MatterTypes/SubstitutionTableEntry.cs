/*
 * Describes one substitution table entry: a Mandatory attribute plus repeated TableId child
 * elements, each read as a TableId record. The XmlRoot name applies only when this type is the
 * document root. When the entry is reached through SubstitutionTables, the element names come from
 * those properties' XmlElement attributes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Serialization;
using System.Xml.Serialization;
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterTypes;

[XmlRoot(ElementName = "OtherSideInsurer")]
public record SubstitutionTableEntry : DisplayRecord, IEquatable<SubstitutionTableEntry>
{
   private readonly List<TableId> tableIds;
   private readonly string mandatory;
   /// <summary>
   /// Each &lt;TableId&gt; child directly under the entry becomes one list item, in document order.
   /// </summary>
   [XmlElement(ElementName = "TableId")]
   public List<TableId> TableId
   {
      get => tableIds;
      init => tableIds = value;
   }
   [XmlAttribute(AttributeName = "Mandatory")]
   public string Mandatory
   {
      get => mandatory;
      init => mandatory = value;
   }

   public override String ToString()
   {
      StringBuilder builder = new StringBuilder();
      builder.Append("SubstitutionTableEntry");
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
      builder.Append("TableId");
      builder.Append(" = ");
      // Appending the list writes its type name, not the TableId records.
      builder.Append(TableId);
      builder.Append(", ");
      builder.Append("Mandatory");
      builder.Append(" = ");
      builder.Append(Mandatory);
      return true;
   }
   public override Int32 GetHashCode()
   {
      // The list adds an identity-based hash, and the Mandatory string adds its content hash, or 0
      // when null.
      return ((base.GetHashCode() * -1521134295 + EqualityComparer<List<TableId>?>.Default.GetHashCode(tableIds)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(mandatory));
   }
   public virtual Boolean Equals(SubstitutionTableEntry? other)
   {
      // The TableId lists must be the same instance (or both null) for two entries to be equal;
      // equal contents alone are not enough.
      return (Object)this == other || (base.Equals(other) && EqualityComparer<List<TableId>?>.Default.Equals(tableIds, other.tableIds) && EqualityComparer<string>.Default.Equals(mandatory, other.mandatory));
   }
}
