/*
 * Root Sync element holding an optional matter list, card list and person list, plus a Type
 * attribute.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterCardPersonList;

[XmlRoot("Sync")]
public record Sync : DisplayRecord
{
    [XmlElement("MatterList")]
    public MatterList? MatterList { get; init; }

    [XmlElement("CardList")]
    public CardList? CardList { get; init; }

    [XmlElement("PersonList")]
    public PersonList? PersonList { get; init; }

    [XmlAttribute("Type")]
    public string? Type { get; init; }
}
