/*
 * Top-level Sync record that pairs a ReportingGroups element with a Type value, in the shape
 * XmlSerializer reads for a reporting-group sync document.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.ReportingGroupList;

using System.Text;
using System.Xml.Serialization;

#pragma warning disable CA1032 // Add standard constructors

[XmlRoot("Sync")]
public record Sync : DisplayRecord
{
	[XmlElement("ReportingGroups")]
	public ReportingGroups ReportingGroups { get; init; }

	/// <summary>
	/// Read from an attribute on the Sync element itself, not from a child element.
	/// </summary>
	[XmlAttribute("Type")]
	public string Type { get; init; }

	public override string ToString()
	{
		var Output = new StringBuilder();
		Output.Append("Sync");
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
		builder.Append("ReportingGroups");
		builder.Append(" = ");
		// A null member appends nothing, which leaves just "ReportingGroups = ".
		builder.Append(this.ReportingGroups);
		builder.Append(", ");
		builder.Append("Type");
		builder.Append(" = ");
		builder.Append(this.Type);
		return true;
	}
}
