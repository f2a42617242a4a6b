/*
 * Maps one CustomField XML element to an immutable record for XmlSerializer. Child elements become
 * properties, the id attribute becomes Id, and loose text content goes to Text. Every property is
 * required but may hold null.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[XmlRoot("CustomField")]
public record CustomField : DisplayRecord, IDeleteCode
{
    [XmlElement("FieldId")]
    public required string? FieldId { get; init; }

    [XmlElement("Name")]
    public required string? Name { get; init; }

    [XmlElement("Type")]
    public required string? Type { get; init; }

    [XmlElement("DocName")]
    public required string? DocName { get; init; }

    [XmlElement("DeleteCode")]
    public required string? DeleteCode { get; init; }

    [XmlElement("TableId")]
    public required string? TableId { get; init; }

    [XmlElement("JSName")]
    public required string? JSName { get; init; }

    [XmlAttribute("id")]
    public required string? Id { get; init; }

    [XmlText]
    public required string? Text { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The base display is extended with the field's Type in the type slot and its Name as
        // data, so the debugger shows both.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Type)
            .Data.Add(Name);
    }
}
