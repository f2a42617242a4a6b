/*
 * Converts a legacy document file version row into a DocumentFileVersionPacket and a note on that
 * version. The version id is built from the two parts of the input's key. It serves both as the
 * packet id and as the note's parent, so the note refers to the same version id even when only the
 * note switch is enabled.
 */
using UniversalMigrator.Extract.FilePro.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator;
using Framework;

namespace UniversalMigrator.Extract.FilePro.Agents;

    internal class DocumentFileVersionAgent : Agent<DocumentFileVersion, Include_Any>
    {
        public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
        public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }
        public required Include_DocumentContent_RootPath Include_DocumentContent_RootPath { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileVersion Input, QueryExtractorInputContext InputContext)
        {
            // This uses the same two-part AggregateId shape that DocumentFileAgent uses for its
            // version id. The note id below also repeats that agent's practice of prefixing the
            // version table name.
            string parent = Frame.AggregateId($"{Input.Id.Item1}", $"{Input.Id.Item2}");
            string parentTable = MigrationDbContextTables.DocumentFileVersionPacket;

            // This branch is gated by Includes_Historical rather than IsEnabled. The version
            // branch in DocumentFileAgent uses IsEnabled on the same switch type.
            if (Include_DocumentFileVersion.Includes_Historical())
            {
                yield return new Frame<DocumentFileVersionPacket>()
                {
                    Original =
                    {
                        Id = parent,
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
            }

            if (Include_DocumentFileVersionNote.IsEnabled(false))
                yield return new Frame<NotePacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(MigrationDbContextTables.DocumentFileVersionPacket, parent),
                        Description = TextMember.FromText(Input.FileVersionNote),
                        Parent = PolymorphicIds.From(parent, parentTable),
                    }
                }.CreateIfValid();
        }
    }
