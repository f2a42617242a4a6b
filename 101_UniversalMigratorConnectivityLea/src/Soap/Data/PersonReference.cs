/*
 * Reads a person id from an element's text content and a numeric Access value from its attribute,
 * then shows both in the debugger display.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data;

public record PersonReference : DisplayRecord
{
    [XmlAttribute]
    public long Access { get; init; } = default;

    [XmlText]
    public string Id { get; init; } = default;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id).Postfix.AddExpression(Access);
}
