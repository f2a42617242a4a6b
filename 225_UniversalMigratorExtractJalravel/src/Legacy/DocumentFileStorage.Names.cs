namespace UniversalMigrator.Extract.Jalravel.Legacy;

/// <summary>
/// The names under which the version agent reads a storage row: the row's id is the document
/// file's, its folder the document folder, and the file's shown name is read with it.
/// </summary>
internal partial record DocumentFileStorage
{
    public string DisplayFilename { get; init; } = string.Empty;

    public long DocumentFileId => Id;

    public long DocumentFolderId => FolderId;
}
