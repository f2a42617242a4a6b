namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

using global::System.Xml.Serialization;

/// <summary>Container object</summary>
[XmlRoot(ElementName = "CardList_TabPages")]
public record CardListTabPages : DisplayRecord
{
	/// <summary>Container object</summary>
	[XmlElement(ElementName = "RecordId")]
	public required List<string> RecordId { get; init; }
}
