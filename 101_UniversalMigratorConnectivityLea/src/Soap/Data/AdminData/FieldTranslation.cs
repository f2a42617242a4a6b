/*
 * Maps one FieldTranslation element to its Code, XPath and OSUnique child values, all held as
 * strings and compared by record value equality.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "FieldTranslation")]
public record FieldTranslation : DisplayRecord, IEquatable<FieldTranslation>
{
    [XmlElement(ElementName = "Code")]
    public string Code { get; init; }

    [XmlElement(ElementName = "XPath")]
    public string? XPath { get; init; }

    [XmlElement(ElementName = "OSUnique")]
    public string? OSUnique { get; init; }
}
