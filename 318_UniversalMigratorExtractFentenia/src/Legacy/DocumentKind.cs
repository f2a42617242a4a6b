/*
 * Names document kinds; Unknown is 0, while None is a separate value, 1.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

enum DocumentKind
{
    Unknown,
    None,
    File,
    Folder,
    Url,
    Other,
    DropBoxFile,
    DropBoxFolder
}
