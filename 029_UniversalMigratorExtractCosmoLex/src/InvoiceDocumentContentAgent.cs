/*
 * Turns each cached invoice into migration records, but only when the default API client is an
 * ApiClient. It can emit a document-file record in the invoices folder under the invoice's matter.
 * When current versions are included, it downloads the invoice to a per-invoice content path and
 * emits a version record pointing at that path. A download failure does not stop the stream: it is
 * emitted as frames and attached as the version record's status.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CosmoLex.Agents;
using UniversalMigrator.Connectivity.CosmoLex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CosmoLex.Agents;

internal class InvoiceDocumentContentAgent : Agent<InvoiceJson, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
    public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }
    public required InvoiceApiCache Cache { protected get; init; }


    protected override IAsyncEnumerable<object> ConvertItemAsync(InvoiceJson Input, QueryExtractorInputContext InputContext)
    {
        var x = AsyncEnumerable.Empty<object>();

        // When the default client is not an ApiClient, the empty sequence is returned and the
        // invoice yields no records at all.
        if (ApiClients.DefaultClient is ApiClient ApiClient)
            x = ConvertItemAsync(Input, InputContext, ApiClient);

        return x;
    }

    protected async IAsyncEnumerable<object> ConvertItemAsync(InvoiceJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // Combines the document-file packet prefix with the invoice id, using NullStr when the id
        // is missing. The version record reuses this id both as its own id and as its file link.
        var DocumentFilePacketId = Frame.AggregateId(DB.DocumentFilePacket.Id(), Input.Id ?? DB.NullStr);
        var MatterPacketId = Input.MatterId ?? DB.NullStr;
        var Name = DB.DefaultNameSeparator + Input.InvoiceNumber;
        var Extension = DB.DefaultFileExtension + DB.Html;
        var Folder = FolderNames.InvoicesFolder();
        var Created = Input.InvoiceDate;

        // The file record is yielded only when this include is enabled; the version step below
        // runs independently of it.
        if (Include_DocumentFile.IsEnabled(false))
        {
            var Document = new Frame<DocumentFilePacket>();

            Document.Original.Id = DocumentFilePacketId;
            Document.Original.Folder.RelativePath = Folder;
            Document.Original.File.Name = Name;
            Document.Original.File.Extension = Extension;
            Document.Original.Parent = PolymorphicIds.From(MatterPacketId, MigrationDbContextTables.MatterPacket);
            Document.Original.Created.At = Created;

            yield return Document.Create();
        }

        if (Include_DocumentFileVersion.Includes_Current())
        {
            var DocumentContent_FolderName = DB.DocumentContentPacket.Id();
            // Builds the path from the content packet folder, then the folder segments derived
            // from the invoice id, then a file named by the id plus the PDF extension.
            var DocumentContent_FolderIds = DocumentContentPacket.FolderizeId((Input.Id ?? DB.NullStr));
            var DocumentContent_FileName = Input.Id + DB.PdfFileExtension;
            var DocumentContent_FullPath = Include_DocumentContent.JoinPath(
                [
                DocumentContent_FolderName,
                ..DocumentContent_FolderIds,
                DocumentContent_FileName,
                ]);
            var DocumentFileComparer = new DocumentFileComparer() { FullPath = DocumentContent_FullPath };
            // The comparer writes the download to FullPath and hands back any exception instead of
            // throwing. Frame.FromExceptions then turns that exception into frames keyed to this
            // file id and the version table.
            var Exception = await DocumentFileComparer.AcquireAsync(()=> ApiClient.Invoices.DownloadAsync(Input.Id)).DefaultAwait();
            var Results = Frame.FromExceptions(Exception, DocumentFilePacketId, MigrationDbContextTables.DocumentFileVersionPacket);

            foreach (var Result in Results)
                yield return Result;

            var DocumentFileVersion = new Frame<DocumentFileVersionPacket>();

            DocumentFileVersion.Original.Id = DocumentFilePacketId;
            DocumentFileVersion.Original.Content.FromPath = DocumentContent_FullPath;
            DocumentFileVersion.Original.DocumentFile.Id = DocumentFilePacketId;

            // Yielded even after a failed download, with the exception carried as its status.
            yield return DocumentFileVersion.Create().WithStatus(Exception);
        }
    }

    /// <summary>
    /// Items are enumerated directly from the injected invoice cache.
    /// </summary>
    protected override IAsyncEnumerable<InvoiceJson> GetItemsAsync(CancellationToken Token) => Cache;
}
