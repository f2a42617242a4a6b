/*
 * Deserializes a Cards XML element, collecting each repeated Card child element into the Card
 * list.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

[XmlRoot(ElementName = "Cards")]
public record Cards : DisplayRecord {
    
    [XmlElement(ElementName = "Card")]
    public List<Card>? Card { get; init; }
    
}
