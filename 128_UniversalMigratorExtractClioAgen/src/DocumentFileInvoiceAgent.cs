/*
 * Reads finalized bills from the cached Clio API and turns each into document packets, one set per
 * parent: every matter on the bill plus the bill's client. GetItemsAsync supplies the bills and
 * ConvertItemAsync expands each one. The include flags decide whether a PDF document file packet,
 * a latest-version packet backed by a downloaded PDF, or both are emitted. Both packets for a
 * parent share one combined id, so the version record links to its file record.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

internal class DocumentFileInvoiceAgent : Agent<BillJson, Include_Any>
{
    public required BillSynchronizer Bills { protected get; init; }
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
    public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }

    /// <summary>
    /// Concurrency is capped at the web request limit because converting an item can download a PDF
    /// from the API.
    /// </summary>
    protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;

    protected override async IAsyncEnumerable<object> ConvertItemAsync(BillJson Input,
        QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
    {
        var CombinedId = Frame.AggregateId("BILL", Input.Id.ToString());
        // The bill's matters and its client are all treated as parents, so a bill with two matters
        // gives three entries before validation.
        var Matters = new List<(string Id, string TableName)>();
        Matters.AddRange(Input.Matters.EmptyIfNull().Select(x => GetParent(x)));
        Matters.Add(GetParent(Input.Client));
        var Validated = PolymorphicIds.AllValidOrBlank(Matters);

        foreach (var Matter in Validated)
        {
            var MatterId = Matter.Item1;
            var MatterTableName = Matter.Item2;
            // Adding the parent id and table name to the bill id gives every parent its own packet
            // id for the same bill.
            var MatterCombinedId = Frame.AggregateId(CombinedId, MatterId, MatterTableName);

            if (FlagOptions.IsEnabled(Include_DocumentFile))
            {
                // The name combines the bill number and state, for example "Invoice #12 - paid".
                var DocumentFileName = $"Invoice #{Input.Number} - {Input.State}";
                var DocumentFileExtension = ".pdf";
                yield return new Frame<DocumentFilePacket>()
                {
                    Original =
                    {
                        Id = MatterCombinedId,

                        Folder = { RelativePath = FolderNames.InvoicesFolder() },
                        File = { Name = DocumentFileName, Extension = DocumentFileExtension },

                        Parent = PolymorphicIds.From(MatterId, MatterTableName),
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                        View_Url = GetViewUrl(Input),
                    },
                }.WithMeta(Input).Create();
            }

            if (FlagOptions.IsEnabled(Include_DocumentFileVersion_Latest))
            {
                // The path is built from the Bills folder, the folderized bill id and "{Id}.pdf",
                // and the version packet later reads its content from this same path.
                var FullPath = Include_DocumentContent.JoinPath(["Bills", ..DocumentContentPacket.FolderizeId(Input.Id), $"{Input.Id}.pdf"]);

                var Query = new DocumentFileComparer()
                {
                    FullPath = FullPath,
                    Created_At = Input.Created_At,
                    Updated_At = Input.Updated_At,
                };

                // The download is passed as a delegate, together with the target path and the
                // bill's timestamps, rather than being started here.
                var TempFileException = await Query.AcquireAsync(
                    () => ApiClient.Bills.DownloadItem.ById(Input.Id, DownloadBillFormat.Pdf).AsTempoaryFileAsync()).DefaultAwait();

                // A failed acquire is emitted as exception frames tagged with the version table,
                // and the version packet is still yielded afterwards with its status set from that
                // same exception.
                var Exceptions = Frame.FromExceptions(TempFileException, MatterCombinedId, MigrationDbContextTables.DocumentFileVersionPacket);

                foreach (var Exception in Exceptions)
                    yield return Exception;

                yield return new Frame<DocumentFileVersionPacket>()
                {
                    Original =
                    {
                        Id = MatterCombinedId,
                        Content =
                        {
                            FromPath = FullPath,
                        },
                        DocumentFile = { Id = MatterCombinedId },
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                    },
                }.WithMeta(Input).Create().WithStatus(TempFileException);
            }
        }
    }

    protected override async IAsyncEnumerable<BillJson> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
    {
        // Without an API client on the synchronizer, no bills are produced.
        if (Bills.ApiClient is not { } ApiClient) yield break;

        var MyBillStates = BillStates.Finalized.ToList();
        // The bills are filtered by state from the cache, not fetched again from the API.
        var All = await ApiClient.Bills.Cache.WhereJsonAsync(x => MyBillStates.Contains(x.State)).DefaultAwait();

        foreach (var x in All)
            yield return x.Value;
    }
}
