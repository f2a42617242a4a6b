/*
 * Prefs groups preference sections, binding the child elements of a Prefs XML element to nested
 * records and two loosely typed object slots. ToString nests each child's own output, and Equals
 * and GetHashCode delegate to each child's equality, so two Prefs compare by value as far as the
 * child types do. All three members walk DisplayRecord first and then the seven properties in
 * declaration order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[XmlRoot(ElementName="Prefs")]
public record Prefs : DisplayRecord, IEquatable<Prefs>
{
	
	[XmlElement(ElementName="Lists")] 
	public Lists? Lists { get; init; } 
	
	/// <summary>
	/// Typed as object, so XmlSerializer decides what instance lands here and equality falls back
	/// to that instance's Equals.
	/// </summary>
	[XmlElement(ElementName="FavoriteMatterTypes")] 
	public object? FavoriteMatterTypes { get; init; } 
	
	[XmlElement(ElementName="WordbillPrecedents")] 
	public WordbillPrecedents? WordbillPrecedents { get; init; } 
	
	[XmlElement(ElementName="LayoutPrefs")] 
	public LayoutPrefs? LayoutPrefs { get; init; } 
	
	[XmlElement(ElementName="CalcPrefs")] 
	public CalcPrefs? CalcPrefs { get; init; } 
	
	[XmlElement(ElementName="MatterPrefs")] 
	public MatterPrefs? MatterPrefs { get; init; } 
	
	[XmlElement(ElementName="FirmMatterAPI")] 
	public object? FirmMatterAPI { get; init; }
	
	public override string ToString()
	{
	    StringBuilder builder = new StringBuilder();
	    builder.Append("Prefs");
	    builder.Append(" { ");
		if (PrintMembers(builder)) {
			builder.Append(' ');
		}
		builder.Append('}');
	    return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
	    }
	    builder.Append("Lists = ");
	    // Appending a nested record calls its ToString, giving output such as "Prefs { ...
	    // LayoutPrefs = LayoutPrefs { ... }, ... }"; a null child prints as nothing.
	    builder.Append((object?)Lists);
	    builder.Append(", ");
	    builder.Append("FavoriteMatterTypes = ");
	    builder.Append((object?)FavoriteMatterTypes);
	    builder.Append(", ");
	    builder.Append("WordbillPrecedents = ");
	    builder.Append((object?)WordbillPrecedents);
	    builder.Append(", ");
	    builder.Append("LayoutPrefs = ");
	    builder.Append((object?)LayoutPrefs);
	    builder.Append(", ");
	    builder.Append("CalcPrefs = ");
	    builder.Append((object?)CalcPrefs);
	    builder.Append(", ");
	    builder.Append("MatterPrefs = ");
	    builder.Append((object?)MatterPrefs);
	    builder.Append(", ");
	    builder.Append("FirmMatterAPI = ");
	    builder.Append((object?)FirmMatterAPI);
		return true;
	}

	public override int GetHashCode()
	{
		// EqualityComparer<T>.Default calls each child's GetHashCode override, so the field hashes
		// of LayoutPrefs, CalcPrefs and MatterPrefs feed into this one, and a null child adds 0.
		return (((((((((((((base.GetHashCode() * -1521134295) + EqualityComparer<Lists?>.Default.GetHashCode(Lists)) * -1521134295) + EqualityComparer<object?>.Default.GetHashCode(FavoriteMatterTypes)) * -1521134295) + EqualityComparer<WordbillPrecedents?>.Default.GetHashCode(WordbillPrecedents)) * -1521134295) + EqualityComparer<LayoutPrefs?>.Default.GetHashCode(LayoutPrefs)) * -1521134295) + EqualityComparer<CalcPrefs?>.Default.GetHashCode(CalcPrefs)) * -1521134295) + EqualityComparer<MatterPrefs?>.Default.GetHashCode(MatterPrefs)) * -1521134295) + EqualityComparer<object?>.Default.GetHashCode(FirmMatterAPI);
	}

	public virtual bool Equals(Prefs? other)
	{
		// A Prefs whose MatterPrefs differ in one value is unequal even if every other group
		// matches, because each nested comparison must succeed in turn.
		return (object)this == other || ((((((base.Equals((DisplayRecord?)other) && EqualityComparer<Lists?>.Default.Equals(Lists, other.Lists)) && EqualityComparer<object?>.Default.Equals(FavoriteMatterTypes, other.FavoriteMatterTypes)) && EqualityComparer<WordbillPrecedents?>.Default.Equals(WordbillPrecedents, other.WordbillPrecedents)) && EqualityComparer<LayoutPrefs?>.Default.Equals(LayoutPrefs, other.LayoutPrefs)) && EqualityComparer<CalcPrefs?>.Default.Equals(CalcPrefs, other.CalcPrefs)) && EqualityComparer<MatterPrefs?>.Default.Equals(MatterPrefs, other.MatterPrefs)) && EqualityComparer<object?>.Default.Equals(FirmMatterAPI, other.FirmMatterAPI);
	}
}
