/*
 * Maps a Various element of single-value settings; every child, GSTRate included, is kept as its
 * raw string, so any caller needing a number must parse the rate itself.
 */
using System.Text.Json;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[XmlRoot(ElementName = "Various")]
public record Various : DisplayRecord
{
    [XmlElement(ElementName = "GSTRate")]
    public required string GSTRate { get; init; }
    /// <summary>
    /// The label children hold display text taken as-is.
    /// </summary>
    [XmlElement(ElementName = "CreditLabel")]
    public required string CreditLabel { get; init; }
    [XmlElement(ElementName = "ResponsibleLabel")]
    public required string ResponsibleLabel { get; init; }
    [XmlElement(ElementName = "ActingLabel")]
    public required string ActingLabel { get; init; }
    [XmlElement(ElementName = "AssistingLabel")]
    public required string AssistingLabel { get; init; }
}
