/*
 * Root for Precedents XML: repeated Precedent children fill the list directly, and Version comes
 * from the root attribute.
 */
using System.Xml.Serialization;
using UniversalMigrator;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "Precedents")]
public record Precedents 
	: DisplayRecord
{
	[XmlElement(ElementName = "Precedent")]
	public List<AdminData.Precedent> Precedent
	{
		get; init;
	}

	[XmlAttribute(AttributeName = "Version")]
	public string? Version
	{
		get; init;
	}
}
