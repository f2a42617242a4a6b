/*
 * Maps a Container XML element to an immutable record that XmlSerializer fills, holding a
 * precedent id and a version as untyped objects. ToString and PrintMembers replace the record's
 * generated text so that output reads as Container { base members, ContainerPrecedentId = ...,
 * Version = ... }.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Precedent;

using System;
using System.Text;
using System.Xml.Serialization;

#pragma warning disable CA1720 // Identifier contains type name
#pragma warning disable CA1032 // Add standard constructors

[XmlRoot("Container")]
public record Container : DisplayRecord
{
	[XmlElement("Container_PrecedentId")]
	public object ContainerPrecedentId { get; init; }

	[XmlElement("Version")]
	public object Version { get; init; }

	public override string ToString()
	{
		var Output = new StringBuilder();
		Output.Append("Container");
		Output.Append(" { ");
		if (this.PrintMembers(Output))
			Output.Append(' ');
		Output.Append('}');
		return Output.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// The comma is written only when the base record wrote something. Returning true makes
		// ToString add the space before the closing brace.
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append("ContainerPrecedentId");
		builder.Append(" = ");
		builder.Append(this.ContainerPrecedentId);
		builder.Append(", ");
		builder.Append("Version");
		builder.Append(" = ");
		builder.Append(this.Version);
		return true;
	}
}
