/*
 * MatterPrefs captures eight options from a MatterPrefs XML element, each kept as a nullable
 * string exactly as the element text arrives rather than as a bool. Deserialization fills them
 * through init setters, so values are fixed once an instance is built. Text output, hashing and
 * equality all run DisplayRecord's version first and then the eight properties in declaration
 * order, and that order must be kept in all three when a property is added or removed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[XmlRoot(ElementName="MatterPrefs")]
public record MatterPrefs : DisplayRecord, IEquatable<MatterPrefs>
{
	
	/// <summary>
	/// An absent element leaves its property null, which prints as nothing and compares equal only
	/// to another null.
	/// </summary>
	[XmlElement(ElementName="MultipleLayout")] 
	public string? MultipleLayout { get; init; } 
	
	[XmlElement(ElementName="ShowEmailAttachments")] 
	public string? ShowEmailAttachments { get; init; } 
	
	[XmlElement(ElementName="DirectPrint")] 
	public string? DirectPrint { get; init; } 
	
	[XmlElement(ElementName="ShowStaff")] 
	public string? ShowStaff { get; init; } 
	
	[XmlElement(ElementName="UseModifiedDate")] 
	public string? UseModifiedDate { get; init; } 
	
	[XmlElement(ElementName="ShowOrphanChild")] 
	public string? ShowOrphanChild { get; init; } 
	
	[XmlElement(ElementName="LocateACard")] 
	public string? LocateACard { get; init; } 
	
	[XmlElement(ElementName="PreviewByDefault")] 
	public string? PreviewByDefault { get; init; }
	
	public override string ToString()
	{
	    StringBuilder builder = new StringBuilder();
	    builder.Append("MatterPrefs");
	    builder.Append(" { ");
		if (PrintMembers(builder)) {
			builder.Append(' ');
		}
		builder.Append('}');
	    return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// The ", " separator is written only when DisplayRecord reported printing something, so
		// the output never starts with a stray comma.
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
	    }
	    builder.Append("MultipleLayout = ");
	    builder.Append((object?)MultipleLayout);
	    builder.Append(", ");
	    builder.Append("ShowEmailAttachments = ");
	    builder.Append((object?)ShowEmailAttachments);
	    builder.Append(", ");
	    builder.Append("DirectPrint = ");
	    builder.Append((object?)DirectPrint);
	    builder.Append(", ");
	    builder.Append("ShowStaff = ");
	    builder.Append((object?)ShowStaff);
	    builder.Append(", ");
	    builder.Append("UseModifiedDate = ");
	    builder.Append((object?)UseModifiedDate);
	    builder.Append(", ");
	    builder.Append("ShowOrphanChild = ");
	    builder.Append((object?)ShowOrphanChild);
	    builder.Append(", ");
	    builder.Append("LocateACard = ");
	    builder.Append((object?)LocateACard);
	    builder.Append(", ");
	    builder.Append("PreviewByDefault = ");
	    builder.Append((object?)PreviewByDefault);
		return true;
	}

	public override int GetHashCode()
	{
		// The fold nests eight times; for a DisplayRecord hash h and all eight properties null,
		// the result is h multiplied by -1521134295 eight times with wrap-around, since each null
		// adds 0.
		return (((((((((((((((base.GetHashCode() * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(MultipleLayout)) * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(ShowEmailAttachments)) * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(DirectPrint)) * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(ShowStaff)) * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(UseModifiedDate)) * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(ShowOrphanChild)) * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(LocateACard)) * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(PreviewByDefault);
	}

	public virtual bool Equals(MatterPrefs? other)
	{
		// Comparison stops at the first differing property, and other's properties are read only
		// after base.Equals has succeeded; a true reference check skips every comparison.
		return (object)this == other || (((((((base.Equals((DisplayRecord?)other) && EqualityComparer<string?>.Default.Equals(MultipleLayout, other.MultipleLayout)) && EqualityComparer<string?>.Default.Equals(ShowEmailAttachments, other.ShowEmailAttachments)) && EqualityComparer<string?>.Default.Equals(DirectPrint, other.DirectPrint)) && EqualityComparer<string?>.Default.Equals(ShowStaff, other.ShowStaff)) && EqualityComparer<string?>.Default.Equals(UseModifiedDate, other.UseModifiedDate)) && EqualityComparer<string?>.Default.Equals(ShowOrphanChild, other.ShowOrphanChild)) && EqualityComparer<string?>.Default.Equals(LocateACard, other.LocateACard)) && EqualityComparer<string?>.Default.Equals(PreviewByDefault, other.PreviewByDefault);
	}
}
