/*
 * Maps one Document XML element to an immutable record with its id, name, created and added text,
 * staff initials, delete code and type, and marks it as IDeleteCode. The debugger display shows
 * the name and type, and ToString lists every member after the base ones.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeCard;

using System;
using System.Text;
using System.Xml.Serialization;

[XmlRoot("Document")]
public record Document : DisplayRecord, IDeleteCode
{
	[XmlElement("RecordId")]
	public string RecordId { get; init; }

	[XmlElement("Name")]
	public string Name { get; init; }

	/// <summary>
	/// Created and Added stay as raw strings, so no date parsing or format check happens when the
	/// XML is read.
	/// </summary>
	[XmlElement("Created")]
	public string Created { get; init; }

	[XmlElement("Added")]
	public string Added { get; init; }

	[XmlElement("StaffInitials")]
	public string StaffInitials { get; init; }

	[XmlElement("DeleteCode")]
	public string DeleteCode { get; init; }

	[XmlElement("Type")]
	public string Type { get; init; }

	/// <summary>
	/// Null parts join as empty text: Name "Letter" with Type null gives "Letter - ", and with both
	/// null the result is " - ".
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name + " - " + Type);

	public override string ToString()
	{
		var Output = new StringBuilder();
		Output.Append("Document");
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
		builder.Append("RecordId");
		builder.Append(" = ");
		builder.Append(this.RecordId);
		builder.Append(", ");
		builder.Append("Name");
		builder.Append(" = ");
		builder.Append(this.Name);
		builder.Append(", ");
		builder.Append("Created");
		builder.Append(" = ");
		builder.Append(this.Created);
		builder.Append(", ");
		builder.Append("Added");
		builder.Append(" = ");
		builder.Append(this.Added);
		builder.Append(", ");
		builder.Append("StaffInitials");
		builder.Append(" = ");
		builder.Append(this.StaffInitials);
		builder.Append(", ");
		builder.Append("DeleteCode");
		builder.Append(" = ");
		builder.Append(this.DeleteCode);
		builder.Append(", ");
		builder.Append("Type");
		builder.Append(" = ");
		builder.Append(this.Type);
		return true;
	}
}
