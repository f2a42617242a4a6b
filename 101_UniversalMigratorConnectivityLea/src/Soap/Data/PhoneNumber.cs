/*
 * Holds one phone number as Type and Value child elements, both kept as unparsed strings.
 */
using System;
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data;

[XmlRoot(ElementName = "PhoneNumber")]
public record PhoneNumber : DisplayRecord
{
    [XmlElement(ElementName = "Type")]
    public string Type { get; init; }

    [XmlElement(ElementName = "Value")]
    public string Value { get; init; }

    /// <summary>
    /// The debugger display shows the type first, then the number.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Value);
}
