/*
 * Maps a CustomField XML element to its field id, stored value, user-facing value and display
 * order.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

[XmlRoot(ElementName = "CustomField")]
public record CustomField : DisplayRecord {

    /// <summary>
    /// The debugger display shows only Value, not FieldId or UserValue.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Value);
    
    [XmlElement(ElementName = "FieldId")]
    public string? FieldId { get; init; }
    
    [XmlElement(ElementName = "Value")]
    public string? Value { get; init; }

    [XmlElement(ElementName = "UserValue")]
    public string? UserValue { get; init; }
    
    /// <summary>
    /// Not nullable, so a missing DisplaySequence element leaves it at 0.
    /// </summary>
    [XmlElement(ElementName = "DisplaySequence")]
    public long DisplaySequence { get; init; }
    
}
