namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

using global::System.Xml.Serialization;

/// <summary>Container object</summary>
[XmlRoot(ElementName = "Security_Disallow")]
public record SecurityDisallow : DisplayRecord
{
	/// <summary>Container object</summary>
	[XmlElement(ElementName = "ID")]
	public required List<string> ID { get; init; }
}
