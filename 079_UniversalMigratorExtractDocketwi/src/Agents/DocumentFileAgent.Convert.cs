/*
 * Turns one document row into packets: a document packet filed under its matter or contact, then a
 * version packet whose content comes from a cache file. That file is downloaded first when content
 * is included and the row has a download address. Each packet is made only when its include option
 * is on, and any download errors are yielded before the version packet.
 */
using System.Net.Http;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Docketwise.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Docketwise.Agents
{
    partial class DocumentFileAgent
    {
        /// <summary>
        /// The document itself, filed under its contact or matter in the folder path its folders
        /// give, and its one (latest) version, whose content is downloaded from the row's download
        /// address into the content cache when that option is on.
        /// </summary>
        protected async IAsyncEnumerable<object> ConvertItemAsync(DocumentFile Input, QueryExtractorInputContext InputContext, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> HttpClient)
        {
            var Id = $"{Input.Id}";
            var Status = Input.Deleted_At is not null ? PacketStatus.Deleted : PacketStatus.Active;
            // The extension loses its leading dot, so "report.pdf" gives "pdf", and a name with no
            // extension gives a blank one.
            var Extension = Path.GetExtension(Input.FileName.EmptyIfNull()).TrimStart('.');

            // A row with any deletion time is marked deleted, and that one status goes on both the
            // document and the version packets.
            if (Include_DocumentFile.IsEnabled())
            {
                // The matter is the parent where the document has one, else the contact.
                var (ParentId, ParentType) = new[]
                {
                    ($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
                    ($"{Input.ContactId}", MigrationDbContextTables.ContactPacket),
                }.FirstValidOrBlank();

                // When the title is blank, the file name without its extension is used as the
                // name, so a blank title with "report.pdf" is filed as "report". The folder path
                // is blank when GetFolderName finds none.
                yield return new Frame<DocumentFilePacket>
                {
                    Original =
                    {
                        Status = Status,
                        Id = Id,
                        Folder = { RelativePath = GetFolderName(Input.FolderId) ?? string.Empty },
                        File =
                        {
                            Name = Input.Title.IsNotBlank() ? Input.Title : Path.GetFileNameWithoutExtension(Input.FileName.EmptyIfNull()),
                            Extension = Extension,
                        },
                        Parent = PolymorphicIds.From(ParentId, ParentType),
                        Created = { At = Input.Created_At },
                        Updated = { At = Input.Updated_At },
                    },
                    Source = { Content = Serialize(Input) },
                }.Create();
            }

            // The cache file name is the id and extension joined by a dot, with blank parts
            // dropped. Id 42 and extension pdf give 42.pdf, and no extension gives 42.
            if (Include_DocumentFileVersion_Latest.IsEnabled())
            {
                // The cached file sits under the content folder, in folders made from the id.
                var CachePath = Include_DocumentContent.JoinPath([
                    "content",
                    .. DocumentContentPacket.FolderizeId(Input.Id),
                    new[] { Id, Extension }.WhereIsNotBlank().JoinDot(),
                ]);

                // Exception stays null when no download is tried.
                Exception? Exception = null;
                if (Include_DocumentContent.IsEnabled() && Input.DownloadUrl.IsNotBlank())
                {
                    // The comparer gets the cache path and the row's created and updated times.
                    // The download runs inside AcquireAsync, whose result is an exception or null
                    // rather than a throw.
                    Exception = await new DocumentFileComparer
                    {
                        FullPath = CachePath,
                        Created_At = Input.Created_At,
                        Updated_At = Input.Updated_At,
                    }.AcquireAsync(async () =>
                    {
                        var Response = await HttpClient.SendAsync(HttpRequestMessageBuilders.Default.HttpGet().Uri(Input.DownloadUrl), default);
                        return await Response.ReadSuccessAsTemporaryFileAsync(default);
                    });

                    // Download errors are yielded under the version's id and table, ahead of the
                    // version packet itself.
                    foreach (var ErrorPacket in Frame.FromExceptions(Exception, Id, MigrationDbContextTables.DocumentFileVersionPacket))
                    {
                        yield return ErrorPacket;
                    }
                }

                // The version packet is yielded even when the download failed or was skipped, and
                // its content path still names the cache file. It shares the document's id and
                // points back to it through DocumentFile. It takes the first display order because
                // it is the only version made.
                yield return new Frame<DocumentFileVersionPacket>
                {
                    Original =
                    {
                        Status = Status,
                        Id = Id,
                        DisplayOrder = DocumentFileVersionPackets.FirstDisplayOrder,
                        Content = { FromPath = CachePath },
                        File =
                        {
                            Name = Input.FileName,
                            Extension = Extension,
                        },
                        DocumentFile = { Id = Id },
                        Created = { At = Input.Created_At },
                        Updated = { At = Input.Updated_At },
                    },
                    Source = { Content = Serialize(Input) },
                }.Create().WithStatus(Exception);
            }
        }
    }
}
