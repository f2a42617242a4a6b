/*
 * Wraps one Document in a Sync element. Type is read from an attribute on Sync, not from a child
 * element, while the Document carries its own versions and modifications.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.DocumentVersions;

[XmlRoot(ElementName = "Sync")]
public record Sync : DisplayRecord
{
    private readonly Document  document;
    private readonly string    type;

    /// <summary>Gets or initializes the document.</summary>
    [XmlElement(ElementName = "Document")]
    public Document Document
    {
        get => this.document;
        init => this.document = value;
    }

    /// <summary>Gets or initializes the type.</summary>
    [XmlAttribute(AttributeName = "Type")]
    public string Type
    {
        get => this.type;
        init => this.type = value;
    }
}
