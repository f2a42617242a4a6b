/*
 * Maps the Lists root element: each List child is gathered straight into the List property without
 * a wrapper element.
 */
using System.Xml.Serialization;
using UniversalMigrator;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "Lists")]
public record Lists 
	: DisplayRecord
{
	[XmlElement(ElementName = "List")]
	public List<AdminData.List> List
	{
		get; init;
	}

	/// <summary>
	/// Version is read from an attribute of the root element.
	/// </summary>
	[XmlAttribute(AttributeName = "Version")]
	public string? Version
	{
		get; init;
	}
	
	/// <summary>
	/// Captures loose text sitting directly inside the Lists element.
	/// </summary>
	[XmlText]
	public string? Text
	{
		get; init;
	}
}
