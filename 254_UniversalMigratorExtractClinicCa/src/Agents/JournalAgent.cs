/*
 * Turns each legacy journal into migration frames: a document file for the journal text, the
 * latest version of that file, and one note per comment. Each stage has its own include switch.
 * The file and version also need non-blank content, but notes are emitted without that check. One
 * aggregated id links the three: it is the file's id, the version's id and file reference, and the
 * parent of each note under the document-file table. Errors from reading the content are yielded
 * as error frames just before the version frame, which also carries them as its status.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ClinicCases.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClinicCases.Agents
{
    class JournalAgent : Agent<Journal, Include_Any>
    {
        public required Include_DocumentFile Include_DocumentFile { protected get; init; }
        public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
        public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }
        public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }
        public required UserCache_ByUsername UserCache_ByUsername { protected get; init; }

        protected override async IAsyncEnumerable<object?> ConvertItemAsync(Journal Input, QueryExtractorInputContext InputContext)
        {
            // The journal id joined with the journal suffix; it is reused as the file id, the
            // version id and its file reference, and the base of every note id.
            var InputId = Frame.AggregateId($"{Input.Id}", SUFFIX_JOURNAL);
            var TargetPacket = MigrationDbContextTables.DocumentFilePacket;
            // Resolved once and shared by the file and version frames; each comment resolves its
            // own author below.
            var CreatedById = GetUserIdByUserName(Input.Created_By_UserName, UserCache_ByUsername);
            // Blank content suppresses both the file and the version frames.
            var HasContent = Input.Content.IsNotBlank();

            if (Include_DocumentFile.IsEnabled() && HasContent)
            {
                var TargetName = FILENAME_JOURNAL;
                var TargetExtension = EXTENSION_JOURNAL_CONTENT;
                // Every journal file gets the same fixed name and extension inside the journal
                // content cache folder, so only the id tells them apart; the parent is the matter.
                yield return new Frame<DocumentFilePacket>()
                {
                    Original =
                    {
                        Id = InputId,
                        Folder = { RelativePath = FolderNames.JoinFolderName(new string[]{ CACHE_FOLDER_JOURNAL_CONTENT })},
                        File = { Name = TargetName, Extension = TargetExtension },
                        Parent = PolymorphicIds.From(JournalMatterId, MigrationDbContextTables.MatterPacket),
                        Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(CreatedById) },
                    }
                }.Create();
            }
            if (Include_DocumentFileVersion_Latest.IsEnabled() && HasContent)
            {
                // The path is the content root folder, then the folder segments derived from the
                // journal id (spread into the list), then the id with the content extension.
                string TargetFullPath = Include_DocumentContent_CachePath
                    .JoinPath
                    (
                        [
                            PATH_JOURNAL_CONTENT,
                            .. DocumentContentPacket.FolderizeId(Input.Id),
                            $"{Input.Id}{EXTENSION_JOURNAL_CONTENT}"
                        ]
                    );
                Exception? contentError = null;
                // The comparer gets the expected size from the content length and the journal's
                // creation time for checking the acquired file at the target path.
                DocumentFileComparer documentFileComparer = new()
                {
                    FullPath = TargetFullPath,
                    Size = Input.Content.Length,
                    Created_At = Input.Created_At,
                };
                // The content loader is passed as a lambda, so the comparer decides when to call
                // it; a failure comes back as an exception value instead of ending the iteration.
                contentError = await documentFileComparer
                    .AcquireAsync(() => Input.GetContentAsync())
                    .DefaultAwait();

                // Any errors are tagged with the aggregated id and the version table and are
                // yielded before the version frame.
                IEnumerable<Frame<ErrorPacket>> contentErrorFrames = Frame.FromExceptions(contentError, InputId, MigrationDbContextTables.DocumentFileVersionPacket);
                foreach (Frame<ErrorPacket> errorFrame in contentErrorFrames)
                {
                    yield return errorFrame;
                }

                // The version is emitted even when acquisition failed; its status comes from the
                // same exception, which is null on success.
                yield return new Frame<DocumentFileVersionPacket>()
                {
                    Original =
                    {
                        Id = InputId,
                        Content = { FromPath = TargetFullPath },
                        DocumentFile = { Id = InputId },
                        Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(CreatedById) },
                    }
                }.Create().WithStatus(contentError);
            }
            // This has no content check, so notes appear even when no file or version frame was
            // produced.
            if (Include_DocumentFileNote.IsEnabled())
            {
                // The comment's position from WithIndexes becomes part of the note id, so the note
                // ids depend on the order of the comments.
                foreach ((int CommentId, JournalPhpComment Comment) in Input.Comments.WithIndexes())
                {
                    // Each note takes its time from the comment's own time string, parsed and
                    // converted to the target time zone, not from the journal's creation time.
                    DateTimeOffset AtDateTimeOffset = Comment.Time.Parse().AsDateTime().GetValue().WithTimeZone(TargetTimeZone.Value);
                    yield return new Frame<NotePacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(InputId, $"{CommentId}"),
                            Description = TextMember.FromText(Comment.Text),
                            Parent = PolymorphicIds.From(InputId, TargetPacket),
                            Created = { At = AtDateTimeOffset, By = PolymorphicIds.FromUser(GetUserIdByUserName(Comment.By, UserCache_ByUsername)) }
                        }
                    }.Create();
                }
            }
        }
    }
}
