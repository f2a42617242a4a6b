/*
 * Finds model XML files under a folder tree, deserializes each file's DataDrivenModels root and
 * yields every model it contains. When a whole tree is read, each model is paired with the path of
 * its file, and all work happens lazily as the caller enumerates.
 */
using System.Collections.Frozen;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace UniversalMigrator.Extract.Jalravel.Xml;

internal static class DataDrivenModelNames
{ public static string MatterBase { get; } = "matterbase"; }

public static class DataDrivenModelParser
{
    public static IEnumerable<(string FileName, DataDrivenModel Model)> FromPath(string Root)
        => FromPath(Root, Pattern: "Models.xml");

    public static IEnumerable<(string FileName, DataDrivenModel Model)> FromPath(string Root, string Pattern)
    {
        // Subfolders are searched too, and files are opened one at a time only as enumeration
        // reaches them.
        var Files
            = Directory.EnumerateFiles(Root, Pattern,
                                       new EnumerationOptions { RecurseSubdirectories = true });
        foreach (string File in Files)
        foreach (DataDrivenModel Item in FromFile(File))
            yield return (File, Item);
    }

    public static IEnumerable<DataDrivenModel> FromFile([FilePath] string Input)
    {
        // The stream stays open until enumeration of this file's models ends or is abandoned.
        using var File = System.IO.File.OpenRead(Input);
        foreach (var Item in FromStream(File))
            yield return Item;
    }

    public static IEnumerable<DataDrivenModel> FromStream(Stream Input)
    {
        XmlSerializer Serializer = new XmlSerializer(typeof(DataDrivenModels));
        using XmlReader Reader = XmlReader.Create(Input);
        // A root of another type gives null, which yields nothing, as does a missing model list.
        DataDrivenModels? Models = Serializer.Deserialize(Reader) as DataDrivenModels;
        foreach (DataDrivenModel? Model in (Models?.Models).EmptyIfNull())
            yield return Model;
    }
}
