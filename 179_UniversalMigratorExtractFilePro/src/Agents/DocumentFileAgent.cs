/*
 * Converts one legacy document file into up to four packets: the file, a version of it, a note on
 * that version, and a note on the file. Each packet has its own Include switch. The version note
 * sits inside the version branch, so it is emitted only when both switches are on. Packets are
 * yielded lazily in the order file, version, version note, file note. The version id computed in
 * the version branch is reused as the parent of the version note, which links the two.
 */
using UniversalMigrator.Extract.FilePro.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator;
using Framework;

namespace UniversalMigrator.Extract.FilePro.Agents;

    internal class DocumentFileAgent : Agent<DocumentFile, Include_Any>
    {
        public required Include_DocumentFile Include_DocumentFile { protected get; init; }
        public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
        public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }
        public required Include_DocumentContent_RootPath Include_DocumentContent_RootPath { protected get; init; }
        public required DocumentFolderCache Folders { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFile Input, QueryExtractorInputContext InputContext)
        {
            if (Include_DocumentFile.IsEnabled(false))
            {
                // The folder may be null, and FolderId is then left at its default rather than set
                // to the formatted text of a null.
                string folder = DocumentFolderGuids.FromDocumentFile(Input);

                // Filename is the last non-empty segment of ContentPath, so "docs//2020/a.pdf"
                // gives "a.pdf". The same segments joined under the configured content root give
                // the path the content is read from.
                yield return new Frame<DocumentFilePacket>()
                {
                    Original =
                    {
                        Id = $"{Input.Id}",
                        FolderId = folder is not null ? (string)$"{folder}" : default,
                        Filename = Input.ContentPath.SplitPath(StringSplitOptions.RemoveEmptyEntries).Last(),
                        Content = { FromPath = Include_DocumentContent_RootPath.JoinPath(Input.ContentPath.SplitPath(StringSplitOptions.RemoveEmptyEntries)) },
                        CreateDate = ((DateTimeOffset?)null)?.DateTime,
                        ModifyDate = Input.Updated_At,
                    }
                }.Create();
            }

            if (Include_DocumentFileVersion.IsEnabled(false))
            {
                // The version id combines the accession number and revision from the file's key,
                // so each revision of an accession gets its own version id for the notes below to
                // reference.
                string referueParentId = Frame.AggregateId($"{Input.Id.AccessionNumber}", $"{Input.Id.Revision}");

                yield return new Frame<DocumentFileVersionPacket>()
                {
                    Original =
                    {
                        Id = referueParentId,
                        DisplayOrder = Input.DocumentVersion,
                        Date = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                        Content = { FromPath = Include_DocumentContent_RootPath.JoinPath(Input.ContentPath.SplitPath(StringSplitOptions.RemoveEmptyEntries)) },
                        DocumentFile = { Id = (string)$"{Input.DocumentId}" },
                        Updated =
                        {
                            At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                            By = PolymorphicIds.FromUser(Input.Updated_By),
                        }
                    }
                }.Create();

                // The note id prefixes the version id with the version table name. This keeps it
                // apart from the file note id, which combines the file table name with DocumentId.
                if (Include_DocumentFileNote.IsEnabled(false))
                    yield return new Frame<NotePacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(MigrationDbContextTables.DocumentFileVersionPacket, referueParentId),
                            Description = TextMember.FromText(Input.FileVersionNote),
                            Parent = PolymorphicIds.From(referueParentId, MigrationDbContextTables.DocumentFileVersionPacket),
                        }
                    }.CreateIfValid();
            }

            // This note is attached to the file, as the version note above is to its version.
            if (Include_DocumentFileNote.IsEnabled(false))
                yield return new Frame<NotePacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(MigrationDbContextTables.DocumentFilePacket, $"{Input.DocumentId}"),
                        Description = TextMember.FromText(Input.Note),
                        Parent = PolymorphicIds.From($"{Input.DocumentId}", MigrationDbContextTables.DocumentFilePacket),
                    }
                }.CreateIfValid();
        }
    }
