/*
 * Maps a Credentials XML element onto a record that gathers its repeated System children into one
 * list and reports their count in its debugger display.
 */
using System.Collections.Generic;
using Serialization = System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.FirmUserList;

[Serialization.XmlRoot(ElementName = nameof(Credentials))]
public record Credentials : DisplayRecord
{
    /// <summary>
    /// XmlElement on a list makes each System element a direct child, with no wrapping list element
    /// around them.
    /// </summary>
    [Serialization.XmlElement(ElementName = nameof(System))]
    public List<System>? System { get; init => field = value; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.AddCount(System, nameof(System));
}
