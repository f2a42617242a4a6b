/*
 * XML-serializable attribute group with a name, a description and repeated attribute nodes.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Extract.Jalravel.Xml;

public record DataDrivenAttributeGroup : DisplayRecord
{
    [XmlElement(ElementName = "name")]
    public ValueNode? Name { get; init; }

    [XmlElement(ElementName = "description")]
    public ValueNode? Description { get; init; }

    [XmlElement(ElementName = "attribute")]
    public List<ValueNode>? Attributes { get; init; }

    /// <summary>
    /// Adds only the name's value to the base debugger display; it is null when Name is absent.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder = default)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Property: Name?.Value);
}
