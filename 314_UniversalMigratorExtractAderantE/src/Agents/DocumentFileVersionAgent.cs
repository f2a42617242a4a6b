/*
 * Turns each cached document file version into a version packet frame and a note frame, each
 * behind its own include switch. Items come straight from the version cache, while the content
 * path, size and timestamps are looked up by stream id in a separate stream cache. The note's id
 * combines the version id with the version packet table, and its parent points at that same
 * version packet.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class DocumentFileVersionAgent : Agent<DocumentFileVersion, Include_Any>
{
    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
    public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }
    public required DocumentFileStreamCache DocumentFileStreamCache { protected get; init; }
    public required DocumentFileVersionCache Cache { protected get; init; }

    /// <summary>
    /// The versions are enumerated directly from the injected cache instead of being queried here.
    /// </summary>
    protected override IAsyncEnumerable<DocumentFileVersion> GetItemsAsync(CancellationToken Token)
        => Cache;

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileVersion Input, QueryExtractorInputContext InputContext)
    {
        var id = Agent<DocumentFileVersion, Include_Any>.GetDocumentFileVersionId(Input.Id);
        var pk = MigrationDbContextTables.DocumentFileVersionPacket;

        if (Include_DocumentFileVersion.IsEnabled())
        {
            // These defaults stand when the stream id has no cache entry: an empty path, a zero
            // size and null created and updated times, so the version packet is still emitted,
            // just without content.
            var path = string.Empty;
            long contentBytes = 0;
            DateTimeOffset? createdAt = null;
            DateTimeOffset? updatedAt = null;

            // The explicit null default makes a missing stream id fall through the type pattern,
            // leaving the defaults above untouched.
            if (DocumentFileStreamCache.ById.TryGetValue(Input.Stream_Id, (DocumentFileStream?)null) is DocumentFileStream s)
            {
                path = s.ContentPath;
                createdAt = s.Created_At;
                updatedAt = s.Updated_At;
                contentBytes = s.ContentBytes;
            }

            // Created and Updated times come from the stream, not the version row, while Date is
            // the version's own creation time in the target zone. File.Name is the last non-empty
            // segment of File_Path, so "docs/2/report" gives "report". Document_Id is mapped to
            // the document file id, linking the version to its file packet.
            yield return new Frame<DocumentFileVersionPacket>()
            {
                Original =
                {
                    Id = id,
                    DisplayOrder = Input.Version_Number,
                    Date = Input.Created_At.WithTimeZone(TargetTimeZone.Value),

                    Content = { FromPath = path },
                    File =
                    {
                        Name = Input.File_Path.SplitPath(StringSplitOptions.RemoveEmptyEntries).LastOrDefault().Coalesce(),
                        Extension = Input.File_Type,
                    },
                    DocumentFile = { Id = GetDocumentFileId(Input.Document_Id) },

                    Created =
                    {
                        At = createdAt,
                        By = PolymorphicIds.FromUser($"{Input.Created_By}"),
                    },
                    Updated =
                    {
                        At = updatedAt,
                        By = PolymorphicIds.FromUser($"{Input.Updated_By}"),
                    },
                    Meta = { ContentSize = contentBytes },
                },
                Source =
                {
                    Content = this.SerializeToString(Input),
                },
            }.Create();
        }

        // The note's status follows IsActive, so an inactive version yields a Deleted note. Its
        // times use the version row, shifted to the target zone.
        if (Include_DocumentFileVersionNote.IsEnabled())
        {
            yield return new Frame<NotePacket>()
            {
                Original =
                {
                    Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted,
                    Id = Frame.AggregateId(id, MigrationDbContextTables.DocumentFileVersionPacket),

                    Description = TextMember.FromText(Input.Document_Version_Note),
                    Date = Input.Created_At.WithTimeZone(TargetTimeZone.Value),

                    Parent = PolymorphicIds.From(id, pk),

                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(Input.Created_By.ToStringSafe()),
                    },
                    Updated =
                    {
                        At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(Input.Updated_By.ToStringSafe()),
                    },
                },
            }.CreateIfValid();
        }
    }
}
