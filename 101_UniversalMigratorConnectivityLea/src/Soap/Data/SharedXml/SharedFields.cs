/*
 * Lists the Field elements under a Fields element; each repeated Field becomes one SharedField.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SharedXml;

[XmlRoot(ElementName = "Fields")]
public record SharedFields : DisplayRecord
{
    [XmlElement(ElementName = "Field")]
    public List<SharedField> Field { get; init; }
}
