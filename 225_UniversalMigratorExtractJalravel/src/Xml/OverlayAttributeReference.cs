/*
 * Records an attribute's id, read from its value attribute, plus layout hints naming neighbouring
 * attributes and a position, all as raw strings; the id alone feeds the debugger display.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Extract.Jalravel.Xml;

[XmlRoot(ElementName = "attribute")]
public record OverlayAttributeReference : DisplayRecord
{
    [XmlAttribute(AttributeName = "value")]
    public string Id { get; init; }

    /// <summary>
    /// Null when the XML omits the attribute.
    /// </summary>
    [XmlAttribute(AttributeName = "leftsibling")]
    public string LeftSibling { get; init; }

    [XmlAttribute(AttributeName = "rightsibling")]
    public string RightSibling { get; init; }

    [XmlAttribute(AttributeName = "topsibling")]
    public string TopSibling { get; init; }

    [XmlAttribute(AttributeName = "position")]
    public string Position { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Id);
}
