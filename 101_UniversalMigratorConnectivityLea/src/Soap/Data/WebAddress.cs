/*
 * Holds one web address as Type and Value child-element strings, left unvalidated.
 */
using System;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data;

[XmlRoot(ElementName = "WebAddress")]
public record WebAddress : DisplayRecord
{
    [XmlElement(ElementName = "Type")]
    public string Type { get; init; }

    [XmlElement(ElementName = "Value")]
    public string Value { get; init; }

    /// <summary>
    /// The debugger display shows the type first, then the address.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Value);
}
