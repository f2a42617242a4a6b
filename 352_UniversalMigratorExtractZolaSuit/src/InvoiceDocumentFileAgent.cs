/*
 * Turns each invoice read from the invoice cache into document frames. Two option flags decide
 * whether an invoice yields a document file holding its serialized JSON under the invoices folder,
 * a latest-version entry pointing at its downloaded PDF, or both. Both frames carry the same
 * aggregate id, and the version refers back to the file through it. Any error from acquiring the
 * PDF becomes extra frames and sets the version frame's status.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Common.ZolaSuite.Agents;

namespace UniversalMigrator.Extract.ZolaSuite.Agents;

class InvoiceDocumentFileAgent
    : Agent<InvoiceJson, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
    public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }
    public required InvoiceApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(InvoiceJson Input, AgentContext InputContext)
    {
        // The same id is reused for the file, its version and any error frames, which keeps all of
        // an invoice's output linked.
        var aggregate_id = Frame.AggregateId("invoice_api", $"{Input.Id}");
        if (FlagOptions.IsEnabled(Include_DocumentFile))
            yield return new Frame<DocumentFilePacket>
            {
                Original =
                {
                    Id = aggregate_id,
                    Folder = { RelativePath = FolderNames.InvoicesFolder() },
                    File =
                    {
                        Name = $"invoice_number_{Input.InvoiceNo}",
                        Extension = "json"
                    },
                    Parent = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
                    Created = { At = Input.Date }
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.Create();

        if (FlagOptions.IsEnabled(Include_DocumentFileVersion_Latest))
        {
            var created_at = Input.Date;
            // The path joins the cache root, an invoice_index folder, the folder segments
            // FolderizeId derives from the id, and "<id>.pdf".
            var full_path = Include_DocumentContent_CachePath.JoinPath(["invoice_index", .. DocumentContentPacket.FolderizeId(Input.Id), $"{Input.Id}.pdf"]);
            // The download is passed as a delegate instead of being called here, and the outcome
            // is kept as an error value rather than ending the item.
            var temporary_file_error = await new DocumentFileComparer { FullPath = full_path, Created_At = created_at }.AcquireAsync(() => InputContext.ApiClient.Invoice.DownloadAsync(Input.Id)).DefaultAwait();

            // Error frames, if any, come first, and the version frame is still yielded afterwards
            // with its status taken from that same error.
            foreach (var frame in Frame.FromExceptions(temporary_file_error, aggregate_id, MigrationDbContextTables.DocumentFileVersionPacket))
                yield return frame;

            yield return new Frame<DocumentFileVersionPacket>
            {
                Original =
                {
                    Id = aggregate_id,
                    Content = { FromPath = full_path },
                    DocumentFile = { Id = aggregate_id },
                    Created = { At = created_at }
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                }
            }.Create().WithStatus(temporary_file_error);
        }
    }

    protected override IAsyncEnumerable<InvoiceJson> GetItemsAsync(CancellationToken Token)
    {
        // The cache itself is the item stream, and the token is not passed to it.
        return Cache;
    }
}
