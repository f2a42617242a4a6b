/*
 * Converts each stored document row into up to three packets, each gated by its own include
 * option. These are a file packet under its matter, a note packet when the notes are not blank,
 * and a latest-version packet. All three share the file id. When the cache-path option is also
 * enabled, the row's bytes are passed to a DocumentFileComparer through a temporary file. Any
 * resulting error is yielded as error frames and also set as the version packet's status.
 */
namespace UniversalMigrator.Extract.Needles.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Needles.Legacy;
using UniversalMigrator.Storage;

/// <summary>
/// This agent declares six include options covering folders, notes, files, latest versions and
/// cached content.
/// </summary>
internal class DocumentFileAgent : Agent<DocumentFile, Include_Any>
{
    public required Include_DocumentFolder Include_DocumentFolder
    {
        protected get;
        init;
    }

    public required Include_DocumentFolderNote Include_DocumentFolderNote
    {
        protected get;
        init;
    }

    public required Include_DocumentFile Include_DocumentFile
    {
        protected get;
        init;
    }

    public required Include_DocumentFileNote Include_DocumentFileNote
    {
        protected get;
        init;
    }

    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest
    {
        protected get;
        init;
    }

    public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath
    {
        protected get;
        init;
    }

    /// <summary>
    /// Each stored document yields its file under its matter, its note and its latest version, whose
    /// content is the file stored in the row, unpacked into the cache folder.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFile Input, QueryExtractorInputContext InputContext)
    {
        var DocumentFileId = GetDocumentFileId(Input.Id);
        // File_Path falls back to Original_Path through Coalesce, and to an empty string when the
        // result is null, so GetFileName never receives null.
        var Name = System.IO.Path.GetFileName(Input.File_Path.Coalesce(Input.Original_Path) ?? "");

        if (Include_DocumentFile.IsEnabled())
        {
            // For a Name of "brief.pdf", the packet's file name is "brief" and its extension is
            // "pdf", because the leading dot is trimmed.
            yield return new Frame<DocumentFilePacket>
            {
                Original =
                {
                    Id = DocumentFileId,
                    File = { Name = System.IO.Path.GetFileNameWithoutExtension(Name), Extension = System.IO.Path.GetExtension(Name).TrimStart('.') },
                    DocumentCategory = { Id = GetDocumentCategoryId(Input.DocumentCategoryId) },
                    Parent = PolymorphicIds.From(GetMatterId(Input.MatterId), MigrationDbContextTables.MatterPacket),
                },
            }.Create();
        }

        // The note reuses the file's id and names the file packet table as its parent, so it
        // attaches to the file emitted above.
        if (Include_DocumentFileNote.IsEnabled() && Input.Notes.IsNotBlank())
        {
            yield return new Frame<NotePacket>
            {
                Original =
                {
                    Id = DocumentFileId,
                    Description = TextMember.FromText(Input.Notes),
                    Parent = PolymorphicIds.From(DocumentFileId, MigrationDbContextTables.DocumentFilePacket),
                },
            }.Create();
        }

        if (Include_DocumentFileVersion_Latest.IsEnabled())
        {
            // ContentPath stays empty unless caching succeeds, so the version packet is still
            // emitted without content when caching is off or fails.
            var ContentPath = "";
            Exception? Error = null;

            if (Include_DocumentContent_CachePath.IsEnabled())
            {
                // The cache location is the folder segments from FolderizeId, followed by the file
                // id plus the original extension, such as the id followed by ".pdf".
                var CachePath = Include_DocumentContent_CachePath.JoinPath([.. DocumentContentPacket.FolderizeId(DocumentFileId), DocumentFileId + System.IO.Path.GetExtension(Name)]);
                // The comparer is given the expected byte count and a factory that writes the
                // row's bytes to a temporary file. AcquireAsync returns the error, or null on
                // success.
                Error = await new DocumentFileComparer { FullPath = CachePath, Size = Input.Content.Length }
                    .AcquireAsync(async () =>
                    {
                        var Content = System.IO.TemporaryFile.Create();
                        await System.IO.File.WriteAllBytesAsync(Content.FullPath, Input.Content.AsSpan().ToArray()).DefaultAwait();
                        return (System.IO.TemporaryFile?)Content;
                    })
                    .DefaultAwait();
                // Error frames are tagged with the file id and the version packet table, and they
                // are yielded before the version packet.
                foreach (var ErrorFrame in Frame.FromExceptions(Error, DocumentFileId, MigrationDbContextTables.DocumentFileVersionPacket))
                    yield return ErrorFrame;
                if (Error is null)
                    ContentPath = CachePath;
            }

            yield return new Frame<DocumentFileVersionPacket>
            {
                Original =
                {
                    Id = DocumentFileId,
                    DocumentFile = { Id = DocumentFileId },
                    Content = { FromPath = ContentPath },
                },
            }.Create().WithStatus(Error);
        }
    }
}
