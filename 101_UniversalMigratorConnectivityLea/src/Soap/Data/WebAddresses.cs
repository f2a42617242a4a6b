/*
 * Gathers repeated WebAddress elements into one list, with no wrapper element between them and
 * this record.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data;

[XmlRoot(ElementName = "WebAddresses")]
public record WebAddresses : DisplayRecord
{
    [XmlElement(ElementName = "WebAddress")]
    public List<WebAddress> WebAddress { get; init; }
}
