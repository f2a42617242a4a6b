/*
 * Maps a tag element: its class attribute goes into Record and its inner text into Name, which the
 * display shows.
 */
using System.Xml.Serialization;

namespace UniversalMigrator.Extract.Jalravel.Xml;

[XmlRoot(ElementName = "tag")]
public record Tag : DisplayRecord
{
    [XmlAttribute(AttributeName = "class")]
    public string Record { get; init; }

    [XmlText]
    public string Name { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Name);
}
