/*
 * Maps the WhatsNew XML element, reading Version from a lowercase version child as a plain string.
 */
using System;
using System.Xml.Serialization;
#nullable disable
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[XmlRoot(ElementName = "WhatsNew")]
public record WhatsNew : DisplayRecord
{

    [XmlElement(ElementName = "version")]
    public string Version { get; init; }
}
