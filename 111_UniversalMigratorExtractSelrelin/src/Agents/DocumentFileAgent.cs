namespace UniversalMigrator.Extract.Selrelin.Agents;

using System;
using System.IO;

/// <summary>
/// Each legacy file yields its document file and its latest version, whose content is unpacked into
/// the cache folder.
/// </summary>
internal class DocumentFileAgent
    : Agent<Legacy.FileSystemFile, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile    { protected get; init; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
    public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

    public required Legacy.LegacyFolderCache FolderLookup { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(Legacy.FileSystemFile Input, QueryExtractorInputContext InputContext)
    {
        // The file and its version share one id, which is how the version finds its file.
        var _Id = $"{Input.Id}";

        if (Include_DocumentFile.IsEnabled())
        {
            yield return new Frame<DocumentFilePacket>
            {
                Original =
                {
                    Id = _Id,
                    Folder = { RelativePath = FolderNames.JoinFolderName(GenerateFolderName(Input.ParentFolderId)) },
                    File = { Name = Path.GetFileNameWithoutExtension(Input.Name) ?? "", Extension = Path.GetExtension(Input.Name)?.TrimStart('.') ?? "" },
                    DocumentCategory = { Id = Input.DocTypeId },
                    Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
                    Created = { At = Input.Created_At, By = PolymorphicIds.FromUser($"{Input.UserId}") },
                },
            }.Create();
        }

        if (Include_DocumentFileVersion_Latest.IsEnabled())
        {
            var _ContentPath = "";
            Exception? _Error = null;

            // The content is stored in the database, so it is unpacked only when the cached copy
            // is missing or differs; the cache file is named by id, whatever the source name holds.
            if (Include_DocumentContent_CachePath.IsEnabled())
            {
                var _CachePath = Include_DocumentContent_CachePath.JoinPath([.. DocumentContentPacket.FolderizeId(Input.Id), _Id + Path.GetExtension(Input.Name)]);
                _Error = await new DocumentFileComparer { FullPath = _CachePath, Created_At = Input.Created_At }
                    .AcquireAsync(async () => (TemporaryFile?)await Input.GetContentAsync())
                    .DefaultAwait();
                foreach (var _ErrorFrame in Frame.FromExceptions(_Error, _Id, MigrationDbContextTables.DocumentFileVersionPacket))
                    yield return _ErrorFrame;
                if (_Error is null)
                    _ContentPath = _CachePath;
            }

            yield return new Frame<DocumentFileVersionPacket>
            {
                Original =
                {
                    Id = _Id,
                    DocumentFile = { Id = _Id },
                    Content = { FromPath = _ContentPath },
                    Created = { At = Input.Created_At },
                },
            }.Create().WithStatus(_Error);
        }
    }

    /// <summary>
    /// Builds the folder names from the root down to the given folder by recursing to each parent
    /// first. It stops when an id is null or missing from the lookup, and a cycle in the parent ids
    /// would never end.
    /// </summary>
    protected List<string> GenerateFolderName(long? ParentFolderId)
    {
        var _Montage = new List<string>();

        if (ParentFolderId is { } _FolderId && FolderLookup.ById.TryGetValue(_FolderId, out var _Folder))
        {
            _Montage.AddRange(GenerateFolderName(_Folder.ParentFolderId));
            _Montage.Add(_Folder.Name);
        }

        return _Montage;
    }
}
