/*
 * Reads a Sync root that carries an optional CustomPrecedents child, a Type attribute and loose
 * text, and puts the Type value into debugger output.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.CustomPrecedents;

[XmlRoot(ElementName="Sync")]
public record Sync : DisplayRecord
{
    [XmlElement(ElementName = "CustomPrecedents")]
    public CustomPrecedents? CustomPrecedents { get; init; }
    [XmlAttribute(AttributeName = "Type")]
    public string Type { get; init; }
    [XmlText]
    public string? Text { get; init; }

    /// <summary>
    /// Writes the Type attribute into the Type section of the base builder, whereas BillingCategory
    /// writes its name into the Data section.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type);
    }
}
