/*
 * Deserializes a CustomFields XML element, collecting each CustomField child element into the
 * CustomField list.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

[XmlRoot(ElementName = "CustomFields")]
public record CustomFields : DisplayRecord {
    
    [XmlElement(ElementName = "CustomField")]
    public List<CustomField>? CustomField { get; init; }
    
}
