/*
 * Maps numeric document kind codes 0 to 6 onto DocumentKind, and sends every other value,
 * negatives included, to DocumentKind.Unknown.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;


using static Internal;

internal static class DocumentTypes
{
    public static DocumentKind Parse(long Input) => Input switch
    {
        0 => DocumentKind.None,
        1 => DocumentKind.File,
        2 => DocumentKind.Folder,
        3 => DocumentKind.Url,
        4 => DocumentKind.Other,
        5 => DocumentKind.DropBoxFile,
        6 => DocumentKind.DropBoxFolder,
        _ => DocumentKind.Unknown,
    };
}
