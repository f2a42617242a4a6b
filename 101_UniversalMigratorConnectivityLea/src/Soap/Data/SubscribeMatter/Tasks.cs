/*
 * Maps a Tasks XML element: each Task child becomes a TaskEntry, kept with the matterId attribute
 * and any loose text.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

[XmlRoot("Tasks")]
public record Tasks : DisplayRecord
{
	[XmlElement("Task")]
	public List<TaskEntry>? Task { get; init; }

	[XmlAttribute("matterId")]
	public string? MatterId { get; init; }

	[XmlText]
	public string? Text { get; init; }
}
