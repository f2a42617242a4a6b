/*
 * Maps a WordbillPrecedents element: each repeated RecordId child becomes one string in RecordId,
 * while DateAndTime2 and WordBillTuneup2 come from attributes and loose text from Text.
 */
using System.Text.Json;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[XmlRoot(ElementName = "WordbillPrecedents")]
public record WordbillPrecedents : DisplayRecord
{
    [XmlElement(ElementName = "RecordId")]
    public required List<string>? RecordId { get; init; }
    [XmlAttribute(AttributeName = "DateAndTime2")]
    public required string DateAndTime2 { get; init; }
    [XmlAttribute(AttributeName = "WordBillTuneup2")]
    public required string WordBillTuneup2 { get; init; }
    [XmlText]
    public required string Text { get; init; }
}
