/*
 * Loads overlay documents, by default every *.doc.xml file under a folder and its subfolders,
 * deserializing each file as a single Overlay and yielding it lazily with its path.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace UniversalMigrator.Extract.Jalravel.Xml;

public static class OverlayParser
{
    public static IEnumerable<(string FileName, Overlay Overlay)> FromPath(string Root)
        => FromPath(Root, Pattern: "*.doc.xml");

    public static IEnumerable<(string FileName, Overlay Overlay)> FromPath(string Root, string Pattern)
    {
        var Files
            = Directory.EnumerateFiles(Root, Pattern,
                                       new EnumerationOptions { RecurseSubdirectories = true });
        foreach (string File in Files)
        foreach (Overlay Item in FromFile(File))
            yield return (File, Item);
    }

    public static IEnumerable<Overlay> FromFile([FilePath] string Input)
    {
        // The file stays open until the caller finishes or abandons enumeration of this file.
        using var File = System.IO.File.OpenRead(Input);
        foreach (var Item in FromStream(File))
            yield return Item;
    }

    public static IEnumerable<Overlay> FromStream(Stream Input)
    {
        XmlSerializer Serializer = new XmlSerializer(typeof(Overlay));
        using XmlReader Reader = XmlReader.Create(Input);
        // Each stream yields at most one overlay, and a root that does not deserialize to Overlay
        // yields nothing.
        if (Serializer.Deserialize(Reader) is Overlay Model)
            yield return Model;
    }
}
