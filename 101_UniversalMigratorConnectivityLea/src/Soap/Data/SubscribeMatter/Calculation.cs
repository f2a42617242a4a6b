/*
 * Maps a Calculation XML element to a field identifier and its result text, and shows that pair in
 * the debugger display.
 */
#region

using System.Xml.Serialization;

#endregion

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

[XmlRoot(ElementName = "Calculation")]
public record Calculation : DisplayRecord, IEquatable<Calculation>
{
    /// <summary>
    ///     Field Identifier
    /// </summary>
    [XmlElement(ElementName = "FieldId")]
    public string FieldId { get; init; }

    /// <summary>
    ///     Field Value
    /// </summary>
    [XmlElement(ElementName = "Result")]
    public string Result { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The base output comes first, then FieldId is added as the name and Result as the value.
        return base.GetDebuggerDisplayBuilder(Builder).Data.AddNameValue(FieldId, Result);
    }
}
