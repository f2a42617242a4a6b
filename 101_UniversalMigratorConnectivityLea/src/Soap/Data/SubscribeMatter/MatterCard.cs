/*
 * Maps a Card XML element onto a record with string fields and a nested Table object; its debugger
 * display uses MatterCardId as identity and the table's title as data.
 */
using System.Xml.Serialization;
using UniversalMigrator;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

/// <summary>
/// Represents a matter card entry in the SubscribeMatter response.
/// </summary>
[XmlRoot("Card")]
public record MatterCard : DisplayRecord
{
	[XmlElement("Table_TableId")]
	public string? TableTableId { get; set; }
	[XmlElement("Order")]
	public string? Order { get; set; }
	[XmlElement("Default")]
	public string? Default { get; set; }
	[XmlElement("RecordId")]
	public string? RecordId { get; set; }
	[XmlElement("DisplaySequence")]
	public string? DisplaySequence { get; set; }
	[XmlElement("Reference")]
	public string? Reference { get; set; }
	[XmlElement("MatterCardId")]
	public string? MatterCardId { get; set; }
	[XmlElement("Table")]
	public Table? Table { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Builds on the base display rather than replacing it; a card with no Table passes null as
		// data instead of throwing.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(this.MatterCardId)
			.Data.Add(this.Table?.Title);
	}
}
