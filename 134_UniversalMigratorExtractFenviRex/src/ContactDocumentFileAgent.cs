/*
 * Turns each contact document from the source API into a document-file packet and, separately, a
 * latest-version packet whose content can be downloaded into a local cache. Both packets share one
 * aggregated id, so the version's DocumentFile link points back at the file packet. Folder paths
 * come from the same contact folder cache the folder agent reads, so a file's folder path is
 * resolved from the same cached data as the folder packets. Download failures are caught and
 * emitted as error frames rather than thrown.
 */
using CYNOVIA.FenviRex;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Extract.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenviRex.Agents;

internal class ContactDocumentFileAgent : Agent
    <ContactDocumentFileJson, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile
    {
        protected get;
        init;
    } = null!;

    public required Include_DocumentFileVersion_Latest
        Include_DocumentFileVersion_Latest
    {
        protected get;
        init;
    } = null!;
    
    public required Include_DocumentContent_CachePath Include_DocumentContent
    {
        protected get;
        init;
    } = null!;

    public required ContactDocumentFileApiQuery Cache
    {
        protected get;
        init;
    } = null!;

    public required ContactDocumentFolderApiCache Folders
    {
        protected get;
        init;
    } = null!;

    /// <summary>
    /// Emits each contact document as a file packet under its contact and, when enabled, its
    /// latest version, whose content is downloaded into the cache folder. Ids carry a prefix, as
    /// the contact folders' do, so they stay apart from matter documents with the same source id.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync
        (
        ContactDocumentFileJson Input,
        QueryExtractorInputContext InputContext
        )
    {
        // The id is prefixed with the JSON type name, and this one value is reused as both the
        // file id and its version id.
        string Id = Frame.AggregateId(nameof(ContactDocumentFileJson), $"{Input.Id}");

        if (Include_DocumentFile.IsEnabled())
        {
            yield return new Frame<DocumentFilePacket>()
            {
                Original =
                {
                    Id = Id,

                    Status = Input.IsDeleted ? PacketStatus.Deleted : PacketStatus.Active,

                    Folder =
                        { RelativePath = GetFolderPath(Folders, Input.Links?.Folder) },

                    File =
                        { Name = Input.Name ?? string.Empty, Extension = $"{Input.Extension}".TrimStart('.') },

                    Parent =
                        PolymorphicIds.From($"{Input.Links?.Participant}", MigrationDbContextTables.ContactPacket),

                    Created =
                        { At = Input.CreatedTimestamp, By = PolymorphicIds.FromUser($"{Input.Links?.CreatedBy}") },

                    Updated =
                        { At = Input.ModifiedTimestamp },
                },

                Source =
                {
                    Content = Serialize(Input),
                },
            }.Create();
        }

        // This check is independent of the file packet above, so a version can be emitted even
        // when file packets are switched off.
        if (Include_DocumentFileVersion_Latest.IsEnabled())
        {
            string ContentPath = string.Empty;
            Exception? Error = null;

            // Content is fetched only when content inclusion is enabled and the default client is
            // an ApiClient; otherwise the version is emitted with an empty content path.
            if (Include_DocumentContent.IsEnabled() && ApiClients.DefaultClient is ApiClient ApiClient)
            {
                // The cache path is built from the type name, the segments FolderizeId derives
                // from the id, and the file name, falling back to the id via Coalesce.
                string CachePath = Include_DocumentContent.JoinPath([nameof(ContactDocumentFileJson), .. DocumentContentPacket.FolderizeId(Input.Id), Input.FileName.Coalesce($"{Input.Id}")]);

                // The download is handed to the comparer as a delegate along with the expected
                // size and modified time, and any failure comes back as the returned exception
                // instead of being thrown.
                Error = await new DocumentFileComparer { FullPath = CachePath, Size = Input.FileSize, Updated_At = Input.ModifiedTimestamp }
                    .AcquireAsync(() => ApiClient.DocumentContent.DownloadAsync(Input, InputContext.Token))
                    .DefaultAwait();

                // Error frames for a failed download are yielded before the version packet and are
                // tagged with the version table.
                foreach (var ErrorFrame in Frame.FromExceptions(Error, Id, MigrationDbContextTables.DocumentFileVersionPacket))
                    yield return ErrorFrame;

                // The path is recorded only on success, so a failed download leaves the version
                // pointing at no content.
                if (Error is null)
                    ContentPath = CachePath;
            }

            yield return new Frame<DocumentFileVersionPacket>()
            {
                Original =
                {
                    Id = Id,

                    DocumentFile =
                        { Id = Id },

                    Content =
                        { FromPath = ContentPath },

                    Created =
                        { At = Input.CreatedTimestamp },

                    Updated =
                        { At = Input.ModifiedTimestamp },

                    Meta =
                        { ContentSize = Input.FileSize },
                },
            }.Create().WithStatus(Error);
        }
    }

    /// <inheritdoc/>
    protected override IAsyncEnumerable<ContactDocumentFileJson>
        GetItemsAsync
        (
        CancellationToken Token = default
        ) =>
        Cache;
}
