/*
 * Turns each statement record into migration frames: when enabled, a PDF document file placed in
 * the invoices folder under the statement's client contact, and a latest-version frame whose
 * content comes from the statement reports API. Nothing is produced when no default API client is
 * set. The version frame points back to the file id built from the statement id. The version id
 * and cache file name come from the current time's ticks, so each run yields a new version. Any
 * download error is emitted as error frames before the version frame, which also carries it as its
 * status.
 */
using System.IO;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Obvano;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Obvano.Agents;

internal class StatementDocumentFileAgent : Agent<StatementJson, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
    public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

    protected override IAsyncEnumerable<object> ConvertItemAsync(StatementJson Input, QueryExtractorInputContext InputContext)
    {
        IAsyncEnumerable<object> Result = AsyncEnumerable.Empty<object>();
        // The synchronous override only picks the client; the iterator overload does the work, so
        // an absent client gives an empty sequence.
        if (ApiClients.DefaultClient is { } ApiClient)
        {
            Result = ConvertItemAsync(Input, InputContext, ApiClient);

        }
        return Result;
    }

    protected async IAsyncEnumerable<object> ConvertItemAsync(StatementJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // A null statement id falls back to an empty string, so an id is still built.
        var DocumentFileId = Frame.AggregateId("invoice", Input.Id ?? "");
        if (Include_DocumentFile.IsEnabled())
        {
            var DocumentFileName = $"""Invoice {Input.sInvoiceNumber} Statement "{Input.dtStatementDate}" """;
            var FileExtension = ".pdf";
            yield return new Frame<DocumentFilePacket>
            {
                Original =
                    {
                        Id = DocumentFileId,
                        Folder =
                        {
                            RelativePath = FolderNames.InvoicesFolder()
                        },
                        File =
                        {
                            Name = DocumentFileName,
                            Extension = FileExtension,
                        },
                        Parent = PolymorphicIds.FromContact(Input.ClientId ?? ""),
                    },
                Source = { Content = Serialize(Input) },
            }.Create();
        }
        if (Include_DocumentFileVersion_Latest.IsEnabled())
        {
            // One timestamp feeds the version id, its display order, the cache file name and the
            // created time, so all four agree.
            var CreatedAt = DateTimeOffset.Now;
            var CreatedAt_Ticks = CreatedAt.Ticks;
            var DocumentFileVersionId = Frame.AggregateId(DocumentFileId, $"{CreatedAt_Ticks}");

            // The path is the cache root, then "invoices", then the id's folder segments, then a
            // name built from the id and the ticks.
            string ContentFullPath = Include_DocumentContent_CachePath.JoinPath(["invoices", .. DocumentContentPacket.FolderizeId(Input.Id), Frame.AggregateId(Input.Id ?? "", $"{CreatedAt_Ticks}.pdf")]);
            var DocumentFileVersionSpecificComparer = new DocumentFileComparer
            {
                FullPath = ContentFullPath,
                Created_At = CreatedAt,
            };
            // The returned exception, if any, is kept instead of thrown, so a failed download
            // still leads to the version frame below.
            Exception? DownAsync_Null = await DocumentFileVersionSpecificComparer.AcquireAsync(() => ApiClient.StatementReports.DownloadAsync(Input.Id)).DefaultAwait();
            var DocumentFileVersionSpecificComparer_Errors = Frame.FromExceptions(DownAsync_Null, DocumentFileVersionId, MigrationDbContextTables.DocumentFileVersionPacket);
            foreach (var Item in DocumentFileVersionSpecificComparer_Errors)
            {
                yield return Item;
            }
            // This frame is yielded even when the download failed; WithStatus records that outcome
            // on it.
            yield return new Frame<DocumentFileVersionPacket>
            {
                Original =
                {
                    Id = DocumentFileVersionId,
                    DisplayOrder = CreatedAt_Ticks,
                    Content =
                    {
                        FromPath = ContentFullPath,
                    },
                    DocumentFile =
                    {
                        Id = DocumentFileId,
                    },
                    Created =
                    {
                        At = CreatedAt,
                    }
                },
                Source = { Content = Serialize(Input) },
            }.Create().WithStatus(DownAsync_Null);
        }
    }
}
