/*
 * Maps an attributegroup element whose attribute children deserialize only as references (id,
 * siblings, position), so definition elements inside them are not read; the group's value
 * attribute becomes Name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace UniversalMigrator.Extract.Jalravel.Xml;

[XmlRoot(ElementName = "attributegroup")]
public record OverlayAttributeGroup : DisplayRecord
{
    [XmlElement(ElementName = "attribute")]
    public List<OverlayAttributeReference> Attributes { get; init; }

    [XmlAttribute(AttributeName = "value")]
    public string Name { get; init; }

    /// <summary>
    /// Kept as raw text; nothing here parses it as a number.
    /// </summary>
    [XmlAttribute(AttributeName = "index")]
    public string Index { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Name);
}
