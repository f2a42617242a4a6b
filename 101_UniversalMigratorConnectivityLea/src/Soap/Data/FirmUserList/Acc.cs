/*
 * Acc binds one optional ExternalPlatform string from an Acc XML element on top of DisplayRecord.
 * ToString, PrintMembers, GetHashCode and Equals each call the DisplayRecord version first and
 * then fold in ExternalPlatform, so adding a property means extending all four.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[XmlRoot(ElementName="Acc")]
public record Acc : DisplayRecord, IEquatable<Acc>
{
	
	[XmlElement(ElementName="ExternalPlatform")] 
	public string? ExternalPlatform { get; init; }
	
	public override string ToString()
	{
	    StringBuilder builder = new StringBuilder();
	    builder.Append("Acc");
	    builder.Append(" { ");
		// If base prints nothing and ExternalPlatform is null, this yields "Acc { ExternalPlatform
		// =  }", since appending a null object adds no text.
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
	    builder.Append("ExternalPlatform = ");
	    builder.Append((object?)ExternalPlatform);
		return true;
	}

	public override int GetHashCode()
	{
		return (base.GetHashCode() * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(ExternalPlatform);
	}

	public virtual bool Equals(Acc? other)
	{
		return (object)this == other || (base.Equals((DisplayRecord?)other) && EqualityComparer<string?>.Default.Equals(ExternalPlatform, other.ExternalPlatform));
	}
}
