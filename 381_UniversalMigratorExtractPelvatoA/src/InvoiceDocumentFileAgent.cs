/*
 * Turns cached invoices into document-file and document-file-version frames for migration. Each
 * invoice whose current version has status Current or Deleted can yield a file frame holding its
 * serialized JSON, filed under the invoices folder with its matter as parent. It can then yield
 * version frames, each after downloading a PDF to a content path. Both kinds of frame share one
 * aggregate id, which links versions to their file. Invoices come from the injected cache.
 * Downloads go through the shared HTTP request limiter, under the Fragile item concurrency.
 */
#pragma warning disable
using System.Extensions;
using System.Storage.Extensions;
using UniversalMigrator.Agents;
using UniversalMigrator.Configurations;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Data.Models;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.Pelvato.Annotations;
using UniversalMigrator.Common.Pelvato.Caching;
using UniversalMigrator.Registries;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;
using System.Storage;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;

namespace UniversalMigrator.Extract.Pelvato.Agents
{
    using Resources = Resources;


    internal class InvoiceDocumentFileAgent : Agent<InvoiceJson, Include_Any>
    {
        public required Include_DocumentFile Include_DocumentFile { protected get; init; }
        public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
        public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }
        public required InvoiceApiCache Cache { protected get; init; }

        protected override int? Maximum_Concurrent_Items() => AgentConcurrency.Fragile;

        /// <summary>
        /// When no default API client is configured, an empty sequence is returned, so the invoice
        /// yields no frames and no error.
        /// </summary>
        protected override IAsyncEnumerable<object> ConvertItemAsync(InvoiceJson Input, QueryExtractorInputContext InputContext)
        {
            var _return = AsyncEnumerable.Empty<object>();
            var _client = ApiClients.DefaultClient;
            if (_client is not null)
                _return = ConvertItemAsync(Input, InputContext, _client);
            return _return;
        }

        protected async IAsyncEnumerable<object> ConvertItemAsync(
            InvoiceJson Input,
            QueryExtractorInputContext InputContext,
            ApiClient ApiClient)
        {
            var _currentVersion = Input.CurrentVersion;
            // A null current version makes the status null, which fails the pattern, so such
            // invoices are skipped along with any other status.
            if (_currentVersion?.Status is not (
                InvoiceJsonStatus.Current or
                InvoiceJsonStatus.Deleted))
                yield break;

            // This id is reused as the file frame's Id and as each version's DocumentFile.Id. An
            // invoice without an Id falls back to Resources.UnknownId().
            var _id = Frame.AggregateId(Resources.Invoice(), Input.Id ?? Resources.UnknownId());

            if (Include_DocumentFile.IsEnabled())
            {
                // Interpolating a null invoice number or status adds nothing, so the name still
                // forms, just without that part.
                var _logicalName = $"{Resources.InvoiceNumber()}{Input.CurrentVersion?.InvoiceNumber}{Resources.InvoiceStatus()}{Input.CurrentVersion?.Status}{Resources.Pdf()}";
                var _extension = Resources.LowercasePdf();

                // Content carries the whole invoice serialized. The view URL points back to the
                // source invoice.
                var _documentFile = new Frame<DocumentFilePacket>()
                {
                    Original =
                    {
                        Id = _id,
                        Folder =
                        {
                            RelativePath = FolderNames.InvoicesFolder(),
                        },
                        File =
                        {
                            Name = _logicalName,
                            Extension = _extension,
                        },
                        Parent = PolymorphicIds.From(Input.MatterId ?? Resources.UnknownId(), MigrationDbContextTables.MatterPacket),
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                        View_Url = this.GetViewUrl(Input),
                    },
                }.Create();

                yield return _documentFile;
            }

            // Version frames are produced even when file frames are disabled, and they still
            // reference _id.
            if (Include_DocumentFileVersion.IsEnabled())
            {
                var _versionIds = Input.VersionIds.EmptyIfNull().ToList();
                _versionIds = new[] { Input.InvoicePdfVersionId, }.WhereIsNotBlank().ToList();
                // The first element of each filtered pair becomes the display order and also names
                // the downloaded file on disk.
                var _filteredVersionIds = Include_DocumentFileVersion.Filter(_versionIds.WithIndexes()).ToList();
                foreach (var (_displayOrder, _versionId) in _filteredVersionIds)
                {
                    // The path nests the folderized invoice id segments under the attachments
                    // root. Its last segment joins the invoice id with the display order, so each
                    // version of one invoice gets its own file.
                    var _fullPath = Include_DocumentContent.JoinPath(
                    [
                        Resources.Attachments(),
                        .. DocumentContentPacket.FolderizeId(Input.Id),
                        Frame.AggregateId(
                            Input.Id ?? Resources.UnknownId(),
                            $"{_displayOrder}{Resources.Pdf()}"),
                    ]);

                    // The download runs inside the shared HTTP limiter. Its awaited result is used
                    // as the error value, not thrown, so one failed version does not stop the
                    // others.
                    var _error = await new DocumentFileComparer()
                    {
                        FullPath = _fullPath,
                    }.AcquireAsync(() => Concurrent_Http_Requests.InvokeAsync(() =>
                    {
                        return ApiClient.Invoice.DownloadVersionAsync(_versionId);
                    })).DefaultAwait();

                    // Error frames are yielded before the version frame, which is still emitted
                    // with its status set from the same error.
                    foreach (var _errorFrame in Frame.FromExceptions(
                        _error,
                        _versionId,
                        MigrationDbContextTables.DocumentFileVersionPacket))
                        yield return _errorFrame;

                    // The version id is combined with the file id, so equal version ids under
                    // different invoices stay distinct.
                    var _documentFileVersion = new Frame<DocumentFileVersionPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(_id, _versionId ?? Resources.UnknownId()),
                            DisplayOrder = _displayOrder,
                            Content =
                            {
                                FromPath = _fullPath,
                            },
                            DocumentFile =
                            {
                                Id = _id,
                            },
                        },
                    }.Create().WithStatus(_error);
                    yield return _documentFileVersion;
                }
            }
        }

        protected override IAsyncEnumerable<InvoiceJson> GetItemsAsync(
            CancellationToken Token) => Cache;
    }
}
