/*
 * Holds one Commentary XML element as a record, with XmlSerializer filling each property from the
 * child element named in its attribute through the init setters.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

[XmlRoot(ElementName = "Commentary")]
public record Commentary : DisplayRecord
{
    [XmlElement(ElementName = "CommentaryId")]
    public string CommentaryId { get; init; }
    /// <summary>
    /// The XML element name keeps its underscore while the property drops it, so this string, not
    /// the property name, decides which child is read.
    /// </summary>
    [XmlElement(ElementName = "MatterType_MatterTypeId")]
    public string MatterTypeMatterTypeId { get; init; }
    [XmlElement(ElementName = "MatterCategory_MatterCategoryId")]
    public string MatterCategoryMatterCategoryId { get; init; }
    [XmlElement(ElementName = "DataType")]
    public string DataType { get; init; }
    [XmlElement(ElementName = "Name")]
    public string Name { get; init; }
    /// <summary>
    /// The nullable annotation marks this, LastAccessed and URL as possibly missing; the serializer
    /// leaves any absent element null either way.
    /// </summary>
    [XmlElement(ElementName = "Provider")]
    public string? Provider { get; init; }
    [XmlElement(ElementName = "State")]
    public string State { get; init; }
    [XmlElement(ElementName = "LastAccessed")]
    public string? LastAccessed { get; init; }
    [XmlElement(ElementName = "URL")]
    public string? URL { get; init; }
}
