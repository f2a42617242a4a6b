/*
 * Root for Providers XML: lists each Provider child directly and reads the root's Version
 * attribute.
 */
using System.Xml.Serialization;
using UniversalMigrator;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "Providers")]
public record Providers 
	: DisplayRecord
{
	[XmlElement(ElementName = "Provider")]
	public List<AdminData.Provider> Provider
	{
		get; init;
	}

	[XmlAttribute(AttributeName = "Version")]
	public string? Version
	{
		get; init;
	}

	/// <summary>
	/// Holds any text content placed directly in the Providers element.
	/// </summary>
	[XmlText]
	public string? Text
	{
		get; init;
	}
}
