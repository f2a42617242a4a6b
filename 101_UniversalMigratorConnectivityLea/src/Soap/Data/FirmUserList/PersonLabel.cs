/*
 * Reads a label element: the ListId attribute links it to a list, and its text content is the
 * name.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

public record PersonLabel : DisplayRecord
{
    [XmlAttribute("ListId")]
    public required string? ListId { get; init; }

    [XmlText]
    public required string? Name { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Only the name is added after the base display.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);
    }
}
