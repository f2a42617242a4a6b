/*
 * Produces document frames for each cached invoice's PDF: a file entry in the invoices folder and,
 * when enabled, a version entry whose content is downloaded into a cache path. Records come from
 * the invoice cache via GetItemsAsync. For the version, the download runs through a file comparer
 * keyed by path and creation time. Its outcome is emitted as error frames and then attached as
 * status to the version frame, so a failed download still yields a version frame. File and version
 * frames share one prefixed id, which keeps them apart from the bare-id frames of InvoiceAgent.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Extensions;
using UniversalMigrator.Common.MerusCase.Caching;


namespace UniversalMigrator.Extract.MerusCase.Agents;

internal class InvoiceDocumentFileAgent : Agent<InvoiceSyncJson, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
    public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }
    public required InvoiceSyncApiCache Cache { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(InvoiceSyncJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // Prefixing the invoice id gives the file and its version a shared id, and the version
        // frame links to the file by it.
        var idString = Frame.AggregateId(MerusPrefixes.Invoice, Input.Id ?? throw new Exception());
        // An unparseable Created value leaves createdAt empty rather than throwing; it is used
        // both as the file's creation time and in the cache comparison.
        var createdAt = Input.Created.Parse().AsDateTimeOffset().TryGetValue();
        {
            if (Include_DocumentFile.IsEnabled())
            {
                // The file is named from the invoice prefix plus the bill-to reference number, not
                // from the internal id.
                var invoiceDisplayNumber = $"{MerusPrefixes.Invoice}{Input.BillTo_Ref_Number}";
                var podOrSignatureExtension = FileExtensions.Pdf;
                var pdfInvoiceEntity = new Frame<DocumentFilePacket>()
                {
                    Original = {
                        Id = idString,
                        Folder = {
                            RelativePath = FolderNames.InvoicesFolder()
                        },
                        File = {
                            Name = invoiceDisplayNumber,
                            Extension = podOrSignatureExtension,
                        },
                        Created = { At = createdAt },
                    },
                    Source = { Content = Input.Serialize() }
                }.Create();
                yield return pdfInvoiceEntity;
            }
            if (Include_DocumentFileVersion_Latest.IsEnabled())
            {
                // The download uses the raw invoice id, while the frames keep the prefixed id.
                var downloadId = Input.Id ?? throw new Exception();
                // Cache path is built from a cache segment, the id split into folders by
                // FolderizeId, and a file named after the id with a PDF extension.
                var pathInCache = Include_DocumentContent.JoinPath([MerusPrefixes.Cache, .. DocumentContentPacket.FolderizeId(downloadId), $"{downloadId}{FileExtensions.Pdf}"]);
                var tempFileInCache = new DocumentFileComparer()
                {
                    FullPath = pathInCache,
                    Created_At = createdAt
                };
                // The comparer is handed the download as a deferred call; its result is what the
                // following lines treat as the exception outcome.
                var temp = await tempFileInCache.AcquireAsync(() => ApiClient.InvoiceDownload.DownloadAsync(downloadId)).DefaultAwait();
                var exception = temp;
                // Any failure is turned into error frames tagged with the version table and the
                // shared id, and these are yielded before the version frame.
                var failureEntities = Frame.FromExceptions(exception, idString,
                    MigrationDbContextTables.DocumentFileVersionPacket);
                foreach (var errorEntity in failureEntities)
                {
                    yield return errorEntity;
                }
                // The version frame is always emitted and points at the cached path, with the
                // acquisition outcome recorded on it through WithStatus.
                var pdfFileVersionEntity = new Frame<DocumentFileVersionPacket>()
                {
                    Original = {
                        Id = idString,
                        Content = { FromPath = pathInCache },
                        DocumentFile = { Id = idString },
                    },
                }.Create().WithStatus(exception);
                yield return pdfFileVersionEntity;
            }
        }
    }

    protected override IAsyncEnumerable<InvoiceSyncJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
