namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

using global::System.Xml.Serialization;

/// <summary>Container object</summary>
[XmlRoot(ElementName = "DocumentImportDate")]
public record DocumentImportDate : DisplayRecord
{
	/// <summary>Container object</summary>
	[XmlElement(ElementName = "RecordId")]
	public required string RecordId { get; init; }
}
