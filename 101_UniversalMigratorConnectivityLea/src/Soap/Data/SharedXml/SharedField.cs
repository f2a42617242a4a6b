/*
 * Holds one generic field as a FieldId string and a Value string.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SharedXml;

[XmlRoot(ElementName = "Field")]
public record SharedField : DisplayRecord
{
    [XmlElement(ElementName = "FieldId")]
    public string FieldId { get; init; }

    [XmlElement(ElementName = "Value")]
    public string Value { get; init; }

    /// <summary>
    /// Shows the pair as a single name/value entry, with FieldId as the name.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.AddNameValue(FieldId, Value);
}
