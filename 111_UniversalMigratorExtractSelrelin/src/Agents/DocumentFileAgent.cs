namespace UniversalMigrator.Extract.Selrelin.Agents;

using System;
using System.IO;

/// <summary>
/// Each legacy file yields three items in order: the document, its latest version, and the content
/// blob.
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
        TemporaryFile? _TempFile = null;

        try
        {
            var _ContentTask = () => Input.GetContentAsync();

            var _FolderChain = GenerateFolderName(Input.ParentFolderId);
            var _DocumentFolderSubject = _FolderChain.Count switch {
                > 0 => string.Join('\\', _FolderChain),
                _ => null
            };

            var _Document = new Frame<DocumentPacket> {
                ParentId = Input.ParentFolderId?.ToString(),
                Original = {Id = Input.Id.ToString()},
                Additional = {
                    ["dest.packet.folder"] = _DocumentFolderSubject
                }
            };

            var _DocumentFile = new Frame<DocumentBlobPacket> {
                ParentId = _Document.Id,
                Original = {Id = Input.Id.ToString()}
            };

            // The content is fetched only after both frames are built; the finally block disposes
            // it even when the caller stops enumerating early.
            _TempFile = await _ContentTask();

            var _Cached_File_Path = _TempFile.GetFile();
            var _Detected_Mimetype = MimetypeHelpers.MimetypeFromPath(_Cached_File_Path);

            // The same generated id links the version to the content blob created below.
            var _DocumentContentId = Guid.NewGuid().ToString();
            var _DocumentVersion = new Frame<DocumentVersionPacket> {
                ParentId = _Document.Id,
                Original = {Id = Guid.NewGuid().ToString()},
                Additional = {
                    ["sys.path"] = _Cached_File_Path,
                    [DocumentConstants.COLLECTION_CONTENT_ID] = _DocumentContentId,
                    [DocumentConstants.COLLECTION_DETECTED_MIMETYPE] = _Detected_Mimetype
                }
            };
            // A set, so candidate names that come out identical after sanitizing count once;
            // First() on a HashSet is not guaranteed to follow insertion order.
            HashSet<string> _FilenameOptions = [];

            if (Input.FileName.IsNotBlank())
            {
                var _Extension = Path.GetExtension(Input.FileName) ?? "";
                _FilenameOptions.Add(WindowsInvalidPathCharRegex().ReplaceSystemInvalids(Input.FileName));

                if (_Extension.IsNotBlank())
                {
                    // The subject is combined with the original extension, for example subject
                    // "Lease" and file "scan.pdf" give "Lease.pdf".
                    _FilenameOptions.Add(WindowsInvalidPathCharRegex().ReplaceSystemInvalids(Input.Subject + _Extension));
                }
            }

            if (Input.Subject.IsNotBlank())
            {
                var _SubjectBackupFilename = WindowsInvalidPathCharRegex().ReplaceSystemInvalids(Input.Subject);
                _FilenameOptions.Add(_SubjectBackupFilename);
            }

            if (Input.Document_Title.IsNotBlank())
            {
                var _TitleBasedFilename = WindowsInvalidPathCharRegex().ReplaceSystemInvalids(Input.Document_Title);

                // A title with no extension borrows the extension of the cached file path.
                if (Path.GetExtension(_TitleBasedFilename).IsBlank())
                {
                    _TitleBasedFilename += Path.GetExtension(_Cached_File_Path);
                }

                _FilenameOptions.Add(_TitleBasedFilename);
            }

            // With exactly one candidate the bare name is stored, with no folder prefix.
            if (_FilenameOptions.Count == 1)
            {
                _Document.Additional["FileSave.Filename"] = _FilenameOptions.First();
                _DocumentFile.Additional["FileSave.Filename"] = _FilenameOptions.First();
            } else if (_FilenameOptions.Count > 1)
            {
                var _Document_Filename = _Document.Additional["dest.packet.folder"] switch {
                    {} Folder => $"{Folder}/" + _FilenameOptions.First(),
                    _ => _FilenameOptions.First()
                };

                // With no folder the path still contains an empty segment, for example
                // "$Documents//a.pdf".
                var _DocumentFile_Filename =
                    $"$Documents/{_Document.Additional["dest.packet.folder"]}/{_FilenameOptions.First()}";

                _Document.Additional["FileSave.Filename"] = _Document_Filename;
                _DocumentFile.Additional["FileSave.Filename"] = _DocumentFile_Filename;
            } else
            {
                // With no usable name the fallback is "document" plus the cached file's extension,
                // for example "document.docx".
                var _Document_Filename = _Document.Additional["dest.packet.folder"] switch {
                    {} Folder => $"{Folder}/document{Path.GetExtension(_Cached_File_Path)}",
                    _ => $"document{Path.GetExtension(_Cached_File_Path)}"
                };

                var _DocumentFile_Filename =
                    $"$Documents/{_Document.Additional["dest.packet.folder"]}/document{Path.GetExtension(_Cached_File_Path)}";

                _Document.Additional["FileSave.Filename"] = _Document_Filename;
                _DocumentFile.Additional["FileSave.Filename"] = _DocumentFile_Filename;
            }

            yield return _Document.Create(Include_DocumentFile);
            yield return _DocumentVersion.Create(Include_DocumentFileVersion_Latest);

            var _DocumentContent =
                new Frame<DocumentContentBlobPacket>()
                {
                    Original = { Id = _DocumentContentId }
                }
                .SetFileSource(_Cached_File_Path);

            yield return _DocumentContent.Create(Include_DocumentContent_CachePath);
        } finally
        {
            if (_TempFile is not null)
            {
                await _TempFile.DisposeAsync();
            }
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
