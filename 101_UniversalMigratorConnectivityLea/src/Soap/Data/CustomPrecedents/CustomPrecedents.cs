/*
 * Gathers every repeated CustomPrecedent child element into one list, which the Sync record in
 * this namespace holds as its child.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.CustomPrecedents;

[XmlRoot(ElementName = "CustomPrecedents")]
public record CustomPrecedents : DisplayRecord
{
    [XmlElement(ElementName = "CustomPrecedent")]
    public List<CustomPrecedent> CustomPrecedent { get; init; }
}
