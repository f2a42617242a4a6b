/*
 * Gathers the repeated ReportingGroup children of a ReportingGroups element into a list. With
 * XmlElement on a list, each child sits directly under the parent with no extra wrapper element.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.ReportingGroupList;

using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

#pragma warning disable CA1032 // Add standard constructors

[XmlRoot("ReportingGroups")]
public record ReportingGroups : DisplayRecord
{
	[XmlElement("ReportingGroup")]
	public List<ReportingGroup> ReportingGroup { get; init; }

	public override string ToString()
	{
		var Output = new StringBuilder();
		Output.Append("ReportingGroups");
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
		builder.Append("ReportingGroup");
		builder.Append(" = ");
		// Append with a List writes the list's ToString, which is its type name rather than its
		// items.
		builder.Append(this.ReportingGroup);
		return true;
	}
}
