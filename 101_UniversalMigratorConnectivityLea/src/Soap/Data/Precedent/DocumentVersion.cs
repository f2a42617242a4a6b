/*
 * Maps a DocumentVersion XML element to an immutable record that XmlSerializer fills, carrying
 * identifiers, a timestamp, a content-control flag and a nested Fields record. Several members are
 * typed object, so their printed text is whatever ToString the deserialized value has.
 * PrintMembers calls the base record first, then writes every property in declaration order as
 * Name = value.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Precedent;

using System;
using System.Text;
using System.Xml.Serialization;

#pragma warning disable CA1032 // Add standard constructors

[XmlRoot("DocumentVersion")]
public record DocumentVersion : DisplayRecord
{
	[XmlElement("DocumentVersionId")]
	public string DocumentVersionId { get; init; }

	[XmlElement("DefaultTable")]
	public object DefaultTable { get; init; }

	[XmlElement("TemplateId")]
	public string TemplateId { get; init; }

	[XmlElement("Type")]
	public string Type { get; init; }

	/// <summary>
	/// Unlike the string members, this is parsed as an XML dateTime during deserialization, so its
	/// text must fit that format.
	/// </summary>
	[XmlElement("Date")]
	public DateTime Date { get; init; }

	[XmlElement("Reason")]
	public string Reason { get; init; }

	[XmlElement("OpenAction")]
	public object OpenAction { get; init; }

	[XmlElement("CreatedBy")]
	public object CreatedBy { get; init; }

	[XmlElement("UsingContentControls")]
	public bool UsingContentControls { get; init; }

	[XmlElement("Fields")]
	public Fields Fields { get; init; }

	public override string ToString()
	{
		var Output = new StringBuilder();
		Output.Append("DocumentVersion");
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
		builder.Append("DocumentVersionId");
		builder.Append(" = ");
		builder.Append(this.DocumentVersionId);
		builder.Append(", ");
		builder.Append("DefaultTable");
		builder.Append(" = ");
		builder.Append(this.DefaultTable);
		builder.Append(", ");
		builder.Append("TemplateId");
		builder.Append(" = ");
		builder.Append(this.TemplateId);
		builder.Append(", ");
		builder.Append("Type");
		builder.Append(" = ");
		builder.Append(this.Type);
		builder.Append(", ");
		builder.Append("Date");
		builder.Append(" = ");
		// Formatted through DateTime's ToString, which follows the current culture.
		builder.Append(this.Date);
		builder.Append(", ");
		builder.Append("Reason");
		builder.Append(" = ");
		builder.Append(this.Reason);
		builder.Append(", ");
		builder.Append("OpenAction");
		builder.Append(" = ");
		builder.Append(this.OpenAction);
		builder.Append(", ");
		builder.Append("CreatedBy");
		builder.Append(" = ");
		builder.Append(this.CreatedBy);
		builder.Append(", ");
		builder.Append("UsingContentControls");
		builder.Append(" = ");
		builder.Append(this.UsingContentControls);
		builder.Append(", ");
		builder.Append("Fields");
		builder.Append(" = ");
		// Fields is appended through its own ToString, so its record text is nested inside this
		// one.
		builder.Append(this.Fields);
		// This always returns true, so ToString always adds a space before the closing brace.
		return true;
	}
}
