/*
 * Maps a Persons element to PersonRecordId entries; Persons shares this root name but holds full
 * Person records.
 */
#region

using System.Xml.Serialization;

#endregion

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

[XmlRoot(ElementName = "Persons")]
public record PersonRecordIds : DisplayRecord, IEquatable<PersonRecordIds>
{
    [XmlElement(ElementName = "Person")]
    public List<PersonRecordId> Person { get; init; }
}
