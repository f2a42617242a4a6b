/*
 * Binds a Persons element to its repeated Person children, which XmlElement places directly inside
 * Persons without an extra wrapper element.
 */
using System.Xml.Serialization;

using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SharedXml;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeCard;

[XmlRoot(ElementName = "Persons")]
public record PersonRecords : DisplayRecord
{
    [XmlElement(ElementName = "Person")]
    public List<PersonRecord>? Person { get; init { field = value; } }
}
