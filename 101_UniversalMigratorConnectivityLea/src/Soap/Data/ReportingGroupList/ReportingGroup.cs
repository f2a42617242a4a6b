/*
 * Maps one ReportingGroup XML element, made of an id and a name, to an immutable record that
 * XmlSerializer fills. The debugger display adds the group name to whatever the base builder
 * produced, and ToString lists both members after any base members.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.ReportingGroupList;

using System.Text;
using System.Xml.Serialization;

[XmlRoot("ReportingGroup")]
public record ReportingGroup : DisplayRecord
{
	[XmlElement("ReportingGroupId")]
	public string ReportingGroupId { get; init; }

	[XmlElement("ReportingGroupName")]
	public string ReportingGroupName { get; init; }

	/// <summary>
	/// The base output comes first, then the name is added to its Data; a null name is passed on
	/// unchanged.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReportingGroupName);

	public override string ToString()
	{
		var Output = new StringBuilder();
		Output.Append("ReportingGroup");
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
		builder.Append("ReportingGroupId");
		builder.Append(" = ");
		builder.Append(this.ReportingGroupId);
		builder.Append(", ");
		builder.Append("ReportingGroupName");
		builder.Append(" = ");
		builder.Append(this.ReportingGroupName);
		return true;
	}
}
