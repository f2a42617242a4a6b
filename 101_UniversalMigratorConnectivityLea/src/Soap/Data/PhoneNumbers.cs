/*
 * Collects repeated PhoneNumber elements, each read straight into one list entry with no wrapping
 * element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data;

[XmlRoot(ElementName = "PhoneNumbers")]
public record PhoneNumbers : DisplayRecord
{
    [XmlElement(ElementName = "PhoneNumber")]
    public List<PhoneNumber> PhoneNumber { get; init; }
}
