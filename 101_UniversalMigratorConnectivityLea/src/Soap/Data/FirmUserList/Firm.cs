/*
 * Describes the Firm element of the firm and user list XML for System.Xml.Serialization. Child
 * elements map to string properties or to nested records, and the Id and Type attributes map to
 * properties. All scalar values stay as unparsed strings, so any flags, codes or numbers reach
 * callers as text.
 */
using System;
using System.Xml.Serialization;
#nullable disable
namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[XmlRoot(ElementName = "Firm")]
public record Firm : DisplayRecord
{

    [XmlElement(ElementName = "Name")]
    public string Name { get; init; }

    [XmlElement(ElementName = "Various")]
    public Various Various { get; init; }

    [XmlElement(ElementName = "FirmCode")]
    public string FirmCode { get; init; }

    [XmlElement(ElementName = "Prefs")]
    public Prefs Prefs { get; init; }

    [XmlElement(ElementName = "Acc")]
    public Acc Acc { get; init; }

    [XmlElement(ElementName = "CustomFields")]
    public CustomFields CustomFields { get; init; }

    [XmlElement(ElementName = "FaxDomain")]
    public string FaxDomain { get; init; }

    [XmlElement(ElementName = "SMSDomain")]
    public string SMSDomain { get; init; }

    [XmlElement(ElementName = "Credentials")]
    public Credentials Credentials { get; init; }

    [XmlElement(ElementName = "ByLawyers")]
    public string ByLawyers { get; init; }

    [XmlElement(ElementName = "MatterFileNumbers")]
    public MatterFileNumbers MatterFileNumbers { get; init; }

    /// <summary>
    /// Id and Type are read from attributes on the Firm tag itself, not from child elements.
    /// </summary>
    [XmlAttribute(AttributeName = "Id")]
    public string Id { get; init; }

    [XmlAttribute(AttributeName = "Type")]
    public string Type { get; init; }

    /// <summary>
    /// XmlText takes the character data written directly inside the Firm element, apart from its
    /// named child elements.
    /// </summary>
    [XmlText]
    public string Text { get; init; }

    [XmlElement(ElementName = "PersonLabels")]
    public PersonLabels PersonLabels { get; init; }
}
