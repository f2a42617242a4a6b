/*
 * Collects each Document child of a DocList element into a list through XmlSerializer and prints
 * it in record style.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeCard;

using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

#pragma warning disable CA1032 // Add standard constructors

[XmlRoot("DocList")]
public record DocList : DisplayRecord
{
	[XmlElement("Document")]
	public List<Document> Document { get; init; }

	public override string ToString()
	{
		var Output = new StringBuilder();
		Output.Append("DocList");
		Output.Append(" { ");
		if (this.PrintMembers(Output))
			Output.Append(' ');
		Output.Append('}');
		return Output.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");
		builder.Append("Document");
		builder.Append(" = ");
		// This prints the list's type name, not the documents; each Document prints its own fields
		// only when it is formatted directly.
		builder.Append(this.Document);
		return true;
	}
}
