namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

using global::System.Xml.Serialization;

/// <summary>Container object</summary>
[XmlRoot(ElementName = "ShowFavoriteMatterTypes")]
public record ShowFavoriteMatterTypes : DisplayRecord
{
	/// <summary>Container object</summary>
	[XmlElement(ElementName = "RecordId")]
	public required string RecordId { get; init; }
}
