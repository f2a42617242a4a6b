/*
 * Holds the full definition of an attribute element at overlay level: it inherits the id, sibling
 * and position attributes from the reference record and adds child value nodes for naming, SQL
 * mapping, UI control and replacement tags.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Extract.Jalravel.Xml;

[XmlRoot(ElementName = "attribute")]
public record OverlayAttribute : OverlayAttributeReference
{
    [XmlElement(ElementName = "name")]
    public ValueNode Name { get; init; }

    [XmlElement(ElementName = "mandatory")]
    public ValueNode Mandatory { get; init; }

    [XmlElement(ElementName = "defaultvalue")]
    public ValueNode DefaultValue { get; init; }

    [XmlElement(ElementName = "description")]
    public ValueNode Description { get; init; }

    [XmlElement(ElementName = "replacement")]
    public Replacement Replacement { get; init; }

    [XmlElement(ElementName = "uicontrol")]
    public UiClassValueNode UiClass { get; init; }

    [XmlElement(ElementName = "sqlclass")]
    public SqlClassValueNode SqlClass { get; init; }

    [XmlElement(ElementName = "sqlname")]
    public ValueNode SqlColumn { get; init; }

    [XmlElement(ElementName = "sqlsize")]
    public ValueNode Sqlsize { get; init; }

    [XmlAttribute(AttributeName = "role")]
    public string Role { get; init; }

    /// <summary>
    /// An absent reportable attribute leaves this false; present values must be xs:boolean text
    /// such as true or 1.
    /// </summary>
    [XmlAttribute(AttributeName = "reportable")]
    public bool Reportable { get; init; }

    /// <summary>
    /// Adds nothing, so the display shows only the inherited Id.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder);
}
