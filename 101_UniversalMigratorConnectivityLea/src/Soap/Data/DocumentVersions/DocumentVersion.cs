/*
 * Maps one DocumentVersion XML element onto an immutable record for XmlSerializer, binding each
 * child element to a property by its element name and reading one value from an attribute. Most
 * values stay as strings, and several are typed as object, so no dates, flags or sizes are parsed
 * here. The debugger display override adds the version id and type to the base record's display.
 */
#nullable disable

using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.DocumentVersions;

[XmlRoot(ElementName = "DocumentVersion")]
public record DocumentVersion : System.DisplayRecord
{
    [XmlElement(ElementName = "DocumentVersionId")]
    public string DocumentVersionId { get; init; }

    [XmlElement(ElementName = "Date")]
    public string Date { get; init; }

    [XmlElement(ElementName = "UserId")]
    public string UserId { get; init; }

    [XmlElement(ElementName = "Type")]
    public string Type { get; init; }

    [XmlElement(ElementName = "DefaultTable")]
    public object DefaultTable { get; init; }

    [XmlElement(ElementName = "FormFileName")]
    public object FormFileName { get; init; }

    [XmlElement(ElementName = "BinaryFileHasFieldValues")]
    public string BinaryFileHasFieldValues { get; init; }

    [XmlElement(ElementName = "Template")]
    public object Template { get; init; }

    [XmlElement(ElementName = "TemplateId")]
    public object TemplateId { get; init; }

    [XmlElement(ElementName = "Fields")]
    public object Fields { get; init; }

    [XmlElement(ElementName = "MacroFields")]
    public object MacroFields { get; init; }

    [XmlElement(ElementName = "UsingContentControls")]
    public string UsingContentControls { get; init; }

    [XmlElement(ElementName = "Signatures")]
    public object Signatures { get; init; }

    /// <summary>
    /// The size can arrive in two places: the BinaryFileSize attribute on the DocumentVersion
    /// element lands here, and a _BinaryFileSize child element lands in BinaryFileSize2. The two
    /// values are never merged.
    /// </summary>
    [XmlAttribute(AttributeName = "BinaryFileSize")]
    public string BinaryFileSize1 { get; init; }

    [XmlElement(ElementName = "_BinaryFileSize")]
    public string BinaryFileSize2 { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(DocumentVersionId).Type.Add(Type);
    }
}
