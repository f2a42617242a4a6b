/*
 * Deserializes a Comments XML element, gathering each Comment child element, with no wrapper, into
 * the Comment list.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

[XmlRoot(ElementName = "Comments")]
public record Comments : DisplayRecord {
    
    [XmlElement(ElementName = "Comment")]
    public List<Comment>? Comment { get; init; }
    
}
