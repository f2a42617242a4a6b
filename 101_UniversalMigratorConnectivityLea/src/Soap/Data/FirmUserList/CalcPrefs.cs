/*
 * CalcPrefs maps the DefaultEngine and JavaScript_Version2 children of a CalcPrefs XML element
 * onto two optional strings. Its text output, hashing and equality chain onto DisplayRecord first
 * and then cover both strings in declaration order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[XmlRoot(ElementName="CalcPrefs")]
public record CalcPrefs : DisplayRecord, IEquatable<CalcPrefs>
{
	
	[XmlElement(ElementName="DefaultEngine")] 
	public string? DefaultEngine { get; init; } 
	
	/// <summary>
	/// XmlSerializer matches this element by the ElementName given here, not by the property name,
	/// which drops the underscore.
	/// </summary>
	[XmlElement(ElementName="JavaScript_Version2")] 
	public string? JavaScriptVersion2 { get; init; }
	
	public override string ToString()
	{
	    StringBuilder builder = new StringBuilder();
	    builder.Append("CalcPrefs");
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
	    builder.Append("DefaultEngine = ");
	    builder.Append((object?)DefaultEngine);
	    builder.Append(", ");
	    builder.Append("JavaScriptVersion2 = ");
	    builder.Append((object?)JavaScriptVersion2);
		return true;
	}

	public override int GetHashCode()
	{
		// Each step multiplies the running value by -1521134295 and adds the next field's hash; a
		// null string contributes 0, and overflow wraps in the default unchecked context.
		return (((base.GetHashCode() * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(DefaultEngine)) * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(JavaScriptVersion2);
	}

	public virtual bool Equals(CalcPrefs? other)
	{
		return (object)this == other || (base.Equals((DisplayRecord?)other) && EqualityComparer<string?>.Default.Equals(DefaultEngine, other.DefaultEngine)) && EqualityComparer<string?>.Default.Equals(JavaScriptVersion2, other.JavaScriptVersion2);
	}
}
