/*
 * Turns each cached intake document record into migration frames. When enabled, it yields a
 * document file packet describing the record. When enabled, it also yields a latest-version packet
 * whose content is downloaded to a local cache path. Items come from the injected query cache and
 * are processed with web-request concurrency. A failed download produces error frames ahead of the
 * version packet, and that packet carries the error as its status.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using Framework;
using Framework.Connectivity.Caching;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ClioGrow.Caching;
using UniversalMigrator.Connectivity.ClioGrow;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Extensions;

namespace UniversalMigrator.Extract.ClioGrow.Agents;
internal class IntakeDocumentFileAgent : Agent<IntakeDocumentFileJson, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
    public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }
    public required IntakeDocumentFileApiQuery Cache { protected get; init; }

    protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;
    protected override async IAsyncEnumerable<object?> ConvertItemAsync(IntakeDocumentFileJson Input, QueryExtractorInputContext InputContext)
    {
        var Name = nameof(IntakeDocumentFileJson);
        // This aggregate id is used for the file packet, the version packet and the version's file
        // reference, which links the two packets.
        var NameId = Frame.AggregateId(Name, $"{Input.Id}");

        if (Include_DocumentFile.IsEnabled())
        {
            yield return new Frame<DocumentFilePacket>
            {
                Original = new()
                {
                    Id = NameId,
                    Folder = { RelativePath = FolderNames.JoinFolderName(Name) },
                    File = { Name = Input.Title.Coalesce(), Extension = ".unknown" },
                    Parent = PolymorphicIds.From($"{Input.Matter?.Id}", MigrationDbContextTables.MatterPacket),
                    Created = { At = Input.Created_At?.Iso },
                    Updated = { At = Input.Update_At?.Iso },
                },
                Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input)! },
            }.Create();
        }

        if (Include_DocumentFileVersion_Latest.IsEnabled())
        {
            var ApiClient = ApiClients.DefaultClient;
            // Without a default client nothing is downloaded and no version packet or error frame
            // is produced.
            if (ApiClient != null)
            {
                // The path joins the cache root, the type name, the folder segments derived from
                // the id, and a file name made of the id plus the PDF document extension. For
                // example, an id of 42 ends in 42 followed by that extension.
                var FullPath = Include_DocumentContent.JoinPath([Name, .. DocumentContentPacket.FolderizeId(Input.Id), $"{Input.Id}{ConversionExtensions.DocumentFileForPdfExtension}"]);
                var DocumentFileComparer = new DocumentFileComparer()
                {
                    FullPath = FullPath,
                    Created_At = Input.Created_At?.Iso,
                    Updated_At = Input.Update_At?.Iso,
                };
                // The comparer gets the target path and the record's timestamps before the
                // download delegate is passed to it. Its result is kept as Error and used for both
                // the error frames and the version status.
                var Error = await DocumentFileComparer.AcquireAsync(() => ApiClient.IntakeDocumentFile.DownloadAsync(
                        Input.Id, default)).DefaultAwait();
                // Error frames are yielded before the version packet and are filed against the
                // same id under the version table.
                foreach (var ErrorPacket in Frame.FromExceptions(Error, NameId, MigrationDbContextTables.DocumentFileVersionPacket))
                    yield return ErrorPacket;
                // The version packet is yielded whether or not the download succeeded, and
                // WithStatus attaches Error to it.
                yield return new Frame<DocumentFileVersionPacket>()
                {
                    Original = new()
                    {
                        Id = NameId,
                        Content = { FromPath = FullPath },
                        DocumentFile = { Id = NameId },
                        Created = { At = Input.Created_At?.Iso },
                        Updated = { At = Input.Update_At?.Iso },
                    }
                }.Create().WithStatus(Error);
            }
        }
    }
    /// <summary>
    /// The injected query cache is returned directly as the asynchronous source of items.
    /// </summary>
    protected override IAsyncEnumerable<IntakeDocumentFileJson> GetItemsAsync(CancellationToken Token) => Cache;
}
