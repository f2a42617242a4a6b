/*
 * Groups four substitution table entries, one for each of the child elements Client, OtherSide,
 * OtherSideSolicitor and OtherSideInsurer. Each is parsed as a SubstitutionTableEntry, so each
 * carries a Mandatory value plus a TableId list. Printing, hashing and equality go through the
 * four entries in that order after the base, and they delegate to SubstitutionTableEntry's own
 * members. That entry type's list-by-reference equality therefore carries through to this record.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Serialization;
using System.Xml.Serialization;
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterTypes;

[XmlRoot(ElementName = "SubstitutionTables")]
public record SubstitutionTables : DisplayRecord, IEquatable<SubstitutionTables>
{
   /// <summary>
   /// With no constructor, a missing child element leaves the matching field null.
   /// </summary>
   private readonly SubstitutionTableEntry client;
   private readonly SubstitutionTableEntry otherSide;
   private readonly SubstitutionTableEntry otherSideSolicitor;
   private readonly SubstitutionTableEntry otherSideInsurer;
   [XmlElement(ElementName = "Client")]
   public SubstitutionTableEntry Client
   {
      get => client;
      init => client = value;
   }
   [XmlElement(ElementName = "OtherSide")]
   public SubstitutionTableEntry OtherSide
   {
      get => otherSide;
      init => otherSide = value;
   }
   [XmlElement(ElementName = "OtherSideSolicitor")]
   public SubstitutionTableEntry OtherSideSolicitor
   {
      get => otherSideSolicitor;
      init => otherSideSolicitor = value;
   }
   [XmlElement(ElementName = "OtherSideInsurer")]
   public SubstitutionTableEntry OtherSideInsurer
   {
      get => otherSideInsurer;
      init => otherSideInsurer = value;
   }

   public override String ToString()
   {
      StringBuilder builder = new StringBuilder();
      builder.Append("SubstitutionTables");
      builder.Append(" { ");
      if (PrintMembers(builder))
      {
         builder.Append(' ');
      }
      builder.Append('}');
      return builder.ToString();
   }
   /// <summary>
   /// Each entry is appended through its own ToString, so the output nests as "Client =
   /// SubstitutionTableEntry { ... }"; a null entry appends nothing.
   /// </summary>
   protected override Boolean PrintMembers(StringBuilder builder)
   {
      if (base.PrintMembers(builder))
      {
         builder.Append(", ");
      }
      builder.Append("Client");
      builder.Append(" = ");
      builder.Append(Client);
      builder.Append(", ");
      builder.Append("OtherSide");
      builder.Append(" = ");
      builder.Append(OtherSide);
      builder.Append(", ");
      builder.Append("OtherSideSolicitor");
      builder.Append(" = ");
      builder.Append(OtherSideSolicitor);
      builder.Append(", ");
      builder.Append("OtherSideInsurer");
      builder.Append(" = ");
      builder.Append(OtherSideInsurer);
      return true;
   }
   public override Int32 GetHashCode()
   {
      // Entry hashes come from SubstitutionTableEntry.GetHashCode, or 0 for null. They are folded
      // in four steps of h * -1521134295 + x, in the order Client, OtherSide, OtherSideSolicitor,
      // OtherSideInsurer.
      return (((base.GetHashCode() * -1521134295 + EqualityComparer<SubstitutionTableEntry?>.Default.GetHashCode(client)) * -1521134295 + EqualityComparer<SubstitutionTableEntry?>.Default.GetHashCode(otherSide)) * -1521134295 + EqualityComparer<SubstitutionTableEntry?>.Default.GetHashCode(otherSideSolicitor)) * -1521134295 + EqualityComparer<SubstitutionTableEntry?>.Default.GetHashCode(otherSideInsurer);
   }
   public virtual Boolean Equals(SubstitutionTables? other)
   {
      // Each entry is compared with SubstitutionTableEntry.Equals. Two nulls are equal, while null
      // against non-null is not. Because entries compare their TableId lists by reference, two
      // documents read separately with identical entries compare unequal unless those lists are
      // null.
      return (Object)this == other || (base.Equals(other) && EqualityComparer<SubstitutionTableEntry?>.Default.Equals(client, other.client) && EqualityComparer<SubstitutionTableEntry?>.Default.Equals(otherSide, other.otherSide) && EqualityComparer<SubstitutionTableEntry?>.Default.Equals(otherSideSolicitor, other.otherSideSolicitor) && EqualityComparer<SubstitutionTableEntry?>.Default.Equals(otherSideInsurer, other.otherSideInsurer));
   }
}
