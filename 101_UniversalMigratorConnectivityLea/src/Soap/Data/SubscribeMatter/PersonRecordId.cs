/*
 * Maps a Person XML element to a DisplayRecord subtype carrying an extra RecordId child.
 */
using System;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

[XmlRoot(ElementName = "Person")]
public record PersonRecordId : DisplayRecord, IEquatable<PersonRecordId>
{
    /// <summary>
    /// XmlSerializer leaves out a null RecordId, because IsNullable is not set.
    /// </summary>
    [XmlElement(ElementName = "RecordId")]
    public string? RecordId { get; init; }
}
