/*
 * Turns each cached document record into migration frames: with file output enabled it yields a
 * file frame placed at its folder path and parented to its binder, and with version output enabled
 * it acquires the content at a cache path, yields any acquisition errors, then yields a version
 * frame reading from that path. Both frames use the id derived from the record id, which links the
 * version to its file. Records come from Cache, and folder paths are resolved through the Folders
 * binder-node cache.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LandeDex.Caching;
using UniversalMigrator.Connectivity.LandeDex;
using UniversalMigrator.Storage;
using LandeDex = UniversalMigrator.Common.LandeDex;

namespace UniversalMigrator.Extract.LandeDex.Agents;

internal class DocumentFileAgent : Agent<DocumentFileJson, Include_Any>
{
    public required   Include_DocumentFile             Include_DocumentFile           { protected get; init; }
    public required   Include_DocumentFileVersion      Include_DocumentFileVersion    { protected get; init; }
    public required   Include_DocumentContent_CachePath Include_DocumentContent        { protected get; init; }

    public required   DocumentApiQuery                 Cache                          { protected get; init; }
    public required   BinderNodeApiCache               Folders                        { protected get; init; }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
    {
        var fileId   = GetDocumentFileId(Input.Id);
        if(Include_DocumentFile.IsEnabled())
        {
            var binderId = GetBinderId      (Input.BinderId);
            // The parent pairs the binder id with the matter table, so the file hangs under a
            // binder of a matter.
            var matterId = MigrationDbContextTables.MatterPacket;

            var path = GetFolderPath(Input.BinderNodeId, Folders);

            var file = new Frame<DocumentFilePacket>
            {
                Original =
                {
                    Id             = fileId,
                    Folder         = {RelativePath = path},
                    File =
                    {
                        Name      = Input.DocName ?? nameof(Input.DocName),
                        Extension = Input.DocType ?? nameof(Input.DocType),
                    },
                    Parent         = PolymorphicIds.From(binderId, matterId),
                    DocumentCategory =
                    {
                        Id = GetDocumentCategoryId(Input.DocCatId),
                    },
                },
                Source = {Content = Serialize(Input)}
            };

            yield return file.Create();
        }


        if(Include_DocumentFileVersion.IsEnabled())
        {
            // Passed as a delegate so the download runs only if AcquireAsync calls it, not for
            // every record.
            Task<TemporaryFile> DownloadTemporaryDocument()
            {
                return Context.ApiClient.DocumentFile.DownloadAsync(Context.User.AvailableFirms, Input.Id);
            }
            // The cache path is the LandeDex folder, the folderized id segments, then the id and type
            // joined by a dot; a blank type leaves just the id.
            var path = Include_DocumentContent.JoinPath([nameof(LandeDex), ..DocumentContentPacket.FolderizeId(Input.Id), new[] {$"{Input.Id}", Input.DocType}.WhereIsNotBlank().JoinDot()]);

            var comparer = new DocumentFileComparer
            {
                FullPath   = path,
                Created_At = new DateTime(Input.Rev1CreateDate, Input.Rev1CreateTime, DateTimeKind.Utc),
                Size       = Input.DocFileSize,
            };

            // Exceptions from acquiring the content become error frames for the version table
            // under the file id; they are yielded ahead of the version frame, which is still
            // yielded afterwards.
            var errors = Frame.FromExceptions(await comparer.AcquireAsync(DownloadTemporaryDocument).DefaultAwait(), fileId, MigrationDbContextTables.DocumentFileVersionPacket);
            foreach (var error in errors)
            {
                yield return error;
            }

            var document = new Frame<DocumentFileVersionPacket>
            {
                Original =
                {
                    Id = fileId,
                    DisplayOrder = Input.DVersion,
                    Content =
                    {
                        FromPath = path,
                    },
                    DocumentFile =
                    {
                        Id = fileId,
                    },
                },
            };

            yield return document.Create();
        }
    }

    protected override IAsyncEnumerable<DocumentFileJson> GetItemsAsync(CancellationToken Token)
    {
        // Items come straight from the document cache.
        return Cache;
    }
}
