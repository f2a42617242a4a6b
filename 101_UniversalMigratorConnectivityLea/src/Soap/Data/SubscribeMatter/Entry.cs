/*
 * Maps a matter's folder tree to and from XML with XmlSerializer. A Folders root holds top-level
 * Folder elements, each Folder may nest further Folders to any depth, and it lists Document
 * elements that carry only a GUID attribute. Each record adds its identifying fields to the
 * debugger display built by its base.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

[XmlRoot("Document")]
public record DocumentReference : DisplayRecord
{
	[XmlAttribute("GUID")]
	public string? GUID { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Id.Add(GUID);
	}
}

[XmlRoot("Folder")]
public record Folder : DisplayRecord
{
	[XmlElement("Document")]
	public List<DocumentReference>? Documents { get; init; }

	[XmlAttribute("GUID")]
	public string? GUID { get; init; }

	[XmlAttribute("Name")]
	public string? Name { get; init; }

	/// <summary>
	/// Child Folder elements sit directly inside the parent with no wrapper element, which makes
	/// the tree recursive.
	/// </summary>
	[XmlElement("Folder")]
	public List<Folder>? Folders { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Id.Add(GUID).Data.Add(Name);
	}
}

[XmlRoot("Folders")]
public record Folders : DisplayRecord
{
	[XmlElement("Folder")]
	public List<Folder>? Folder { get; init; }

	[XmlAttribute("CreatedBy")]
	public string? CreatedBy { get; init; }

	[XmlAttribute("MatterId")]
	public string? MatterId { get; init; }

	/// <summary>
	/// Because Version is a non-nullable int, a missing attribute reads as 0, and non-numeric text
	/// makes deserialization fail.
	/// </summary>
	[XmlAttribute("Version")]
	public int Version { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(a.ne.fah());
	}
}
