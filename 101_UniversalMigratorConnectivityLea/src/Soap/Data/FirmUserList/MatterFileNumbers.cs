/*
 * Holds three settings read from a MatterFileNumbers XML element. Each is kept as raw text, and
 * nothing here parses it into a number or flag.
 */
using Serialization = System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[Serialization.XmlRoot(ElementName = nameof(MatterFileNumbers))]
public record MatterFileNumbers : DisplayRecord
{
    /// <summary>
    /// A child element that is absent from the XML leaves its property null.
    /// </summary>
    [Serialization.XmlElement(ElementName = "AutoIncrement")]
    public string? AutoIncrement { get; init => field = value; }
    [Serialization.XmlElement(ElementName = "StartNumber")]
    public string? StartNumber { get; init => field = value; }
    [Serialization.XmlElement(ElementName = "Format")]
    public string? Format { get; init => field = value; }
}
