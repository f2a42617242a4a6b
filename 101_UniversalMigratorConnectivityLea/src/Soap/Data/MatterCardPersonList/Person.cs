/*
 * XML-serializable Person element, mixing child elements and attributes, that also supplies a
 * debugger display built from its guid and complete name.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterCardPersonList;

[XmlRoot("Person")]
public record Person : DisplayRecord, IDeleteCode
{
    [XmlElement("Salutation")]
    public string? Salutation { get; init; }

    [XmlElement("FirstName")]
    public string? FirstName { get; init; }

    [XmlElement("LastName")]
    public string? LastName { get; init; }

    [XmlElement("CompleteName")]
    public string? CompleteName { get; init; }

    [XmlElement("DeleteCode")]
    public string? DeleteCode { get; init; }

    /// <summary>
    /// These two values come from attributes on the Person element itself, not from child elements.
    /// </summary>
    [XmlAttribute("guid")]
    public string? Guid { get; init; }

    [XmlAttribute("ver")]
    public long Ver { get; init; }

    /// <summary>
    /// Adds Guid to the Id section and CompleteName to the Data section of the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Id.Add(Guid).Data.Add(CompleteName);
}
