/*
 * Maps an overlay XML element: repeated attributegroup and attribute children sit directly under
 * it with no wrapper element, and its modelid attribute joins the debugger display.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace UniversalMigrator.Extract.Jalravel.Xml;

[XmlRoot(ElementName = "overlay")]
public record Overlay : DisplayRecord
{
    [XmlElement(ElementName = "attributegroup")]
    public List<OverlayAttributeGroup> AttributeGroups { get; init; }

    [XmlElement(ElementName = "attribute")]
    public List<OverlayAttribute> Attributes { get; init; }

    [XmlAttribute(AttributeName = "modelid")]
    public string ModelId { get; init; }

    /// <summary>
    /// Appends ModelId after whatever the base record contributes.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.ModelId);
}
