/*
 * Binds one Provider element to its ProviderId and Name child elements. Both are optional strings
 * that stay null when absent.
 */
using System.Xml.Serialization;
using UniversalMigrator;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "Provider")]
public record Provider 
	: DisplayRecord
{
	[XmlElement(ElementName = "ProviderId")]
	public string? ProviderId
	{
		get; init;
	}

	[XmlElement(ElementName = "Name")]
	public string? Name
	{
		get; init;
	}
}
