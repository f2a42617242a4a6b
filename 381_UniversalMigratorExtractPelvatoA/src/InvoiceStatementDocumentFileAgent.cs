/*
 * Reads invoices from the invoice cache and turns each one into migration frames for a PDF
 * statement document. With document files enabled, it emits a file frame in the invoices folder,
 * parented to the invoice's matter. With versions enabled, it downloads the statement to a content
 * path and emits a version frame linked to that file, preceded by any error frames. Without a
 * default API client, an invoice yields nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.Pelvato.Caching;
using System.IO;

namespace UniversalMigrator.Extract.Pelvato.Agents;

internal class InvoiceStatementDocumentFileAgent : Agent<InvoiceJson, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
    public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }
    public required InvoiceApiCache Cache { protected get; init; }

    protected override int? Maximum_Concurrent_Items() => AgentConcurrency.Fragile;

    protected override IAsyncEnumerable<object> ConvertItemAsync(InvoiceJson Input, QueryExtractorInputContext InputContext)
    {
        // Stays empty when no default client is configured, so the invoice produces no frames.
        IAsyncEnumerable<object> Result = AsyncEnumerable.Empty<object>();

        ApiClient? ApiClient = ApiClients.DefaultClient;
        {
            if (ApiClient is not null)
                Result = ConvertItemAsync(Input, InputContext, ApiClient);
        }

        return Result;
    }

    protected async IAsyncEnumerable<object> ConvertItemAsync(InvoiceJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // A null invoice id becomes NameOf.Null, so an id is still formed; each version id below
        // is built from this one.
        string documentFileId = Frame.AggregateId(NameOf.FormerObject<Pelvato.ICaseStatementJson>(), Input.Id ?? NameOf.Null);

        if (Include_DocumentFile.IsEnabled())
        {
            // With no current version, the number and status parts interpolate as empty text.
            string documentFileName = $"{NameOf.Invoice()}{Input.CurrentVersion?.InvoiceNumber}{NameOf.For()}{Input.CurrentVersion?.Status}{NameOf.PelvatoActivity()}";
            string documentFileExtension = NameOf.Pdf();

            yield return new Frame<DocumentFilePacket>
            {
                Original =
                {
                    Id = documentFileId,

                    Folder =
                    {
                        RelativePath = FolderNames.InvoicesFolder()
                    },

                    File =
                    {
                        Name = documentFileName,
                        Extension = documentFileExtension
                    },

                    Parent = PolymorphicIds.From(Input.MatterId ?? NameOf.Null, MigrationDbContextTables.MatterPacket),
                },

                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.Create();
        }

        // Versions are checked separately, so they can be emitted even when the file frame is
        // switched off.
        if (!Include_DocumentFileVersion.IsEnabled())
            yield break;

        // The only candidate is the invoice id, paired with its index; the filter decides whether
        // it is kept.
        var DocumentFileVersionIndexes = Include_DocumentFileVersion.Filter(new string?[] { Input.Id }.WithIndexes()).ToList();
        foreach ((int Index, string? VersionServerId) in DocumentFileVersionIndexes)
        {
            // The download is passed unstarted to AcquireAsync, and it runs through the shared
            // Concurrent_Http_Requests gate.
            Func<Task<TemporaryFile>> DownloadVersionAsync = () => Concurrent_Http_Requests.InvokeAsync(() => ApiClient.Invoice.DownloadStatementAsync(VersionServerId));

            string documentFileVersionId = Frame.AggregateId(documentFileId, VersionServerId ?? NameOf.Null);

            // The path is the version folder, then the folderized invoice id, then a file named
            // from the id, the index and the PDF suffix.
            string documentFileVersionPath = Include_DocumentContent.JoinPath(
            [
                NameOf.DocumentFileVersion(),
                .. DocumentContentPacket.FolderizeId(Input.Id!),
                Frame.AggregateId(Input.Id ?? NameOf.Null, $"{Index}{NameOf.Pdf()}"),
            ]);

            UniversalMigrator.Storage.DocumentFileComparer DocumentFileComparer = new() { FullPath = documentFileVersionPath };
            // A failed download comes back as a value rather than being thrown, so this and later
            // versions still produce frames.
            Exception? Exception = await DocumentFileComparer.AcquireAsync(DownloadVersionAsync).DefaultAwait();

            // Error frames for the version id go out before the version frame.
            foreach(var eee in Frame.FromExceptions(Exception, documentFileVersionId, MigrationDbContextTables.DocumentFileVersionPacket))
            {
                yield return eee;
            }

            yield return new Frame<DocumentFileVersionPacket>
            {
                Original =
                {
                    Id = documentFileVersionId,
                    DisplayOrder = Index,
                    Content =
                    {
                        FromPath = documentFileVersionPath
                    },

                    DocumentFile =
                    {
                        Id = documentFileId
                    }
                }
            }
            .Create().WithStatus(Exception);
        }
    }

    /// <summary>
    /// Items come directly from the cache, which is enumerated as the input sequence.
    /// </summary>
    protected override IAsyncEnumerable<InvoiceJson> GetItemsAsync(CancellationToken Token) => Cache;
}
