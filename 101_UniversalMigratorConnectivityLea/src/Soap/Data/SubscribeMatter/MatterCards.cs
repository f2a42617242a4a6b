/*
 * Reads the same Cards root and Card child elements as Cards, but deserializes each card as
 * MatterCard.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

[XmlRoot(ElementName = "Cards")]
public record MatterCards : DisplayRecord {
    
    [XmlElement(ElementName = "Card")]
    public List<MatterCard>? Card { get; init; }
    
}
