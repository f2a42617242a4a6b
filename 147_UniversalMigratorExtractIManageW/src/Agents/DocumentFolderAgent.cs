/*
 * Turns each document folder record from the Cache query into migration frames. When folder
 * extraction is enabled, it resolves the folder's path and detailed record through the API and
 * yields one DocumentFolderPacket frame. When folder security extraction is enabled, it streams
 * the frames a SecurityGenerator produces for the same folder. The two switches are checked
 * separately, so a folder may yield a packet, security frames, both or nothing. Concurrency is
 * capped at the web-request limit because each folder leads to API calls.
 */
namespace UniversalMigrator.Extract.IManageWork.Agents;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork.Caching;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;

internal class DocumentFolderAgent : Agent<DocumentFolderJson, Include_Any>
{
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
    public required Include_DocumentFolderSecurity Include_DocumentFolderSecurity { protected get; init; }
    /// <summary>
    /// Both the base check and IsEnabledWithout for the security include must return true for the
    /// agent to run.
    /// </summary>
    protected override bool IsEnabled()
    {
        return base.IsEnabled()
            && this.IsEnabledWithout(this.Include_DocumentFolderSecurity);
    }

    public required DocumentFolderApiQuery Cache { protected get; init; }
    public required LibraryUserApiCache_ById LibraryUsers { protected get; init; }

    protected override int? Maximum_Concurrent_Items()
    {
        return AgentConcurrency.WebRequests;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        DocumentFolderJson Input,
        QueryExtractorInputContext InputContext,
        AgentContext Context
    )
    {
        // A missing Id throws NoItemId_Exception before any API call is made. The same id keys
        // both the packet and the security frames.
        string id = Input.Id ?? NoItemId_Exception.Throw<string>();
        string schemaTable = MigrationDbContextTables.DocumentFolderPacket;

        string? subFolder1 = null;
        if (this.Include_DocumentFolder.IsEnabled())
        {
            // Get full location to parse sub folder path
            var locations = await Context.ApiClient.DocumentFolder
                .GetLocationsAsync(
                    Context.User.Customer_Id,
                    Context.Library.Id,
                    Input.Id
                )
                .DefaultAwait();
            // Only entries whose WsType is Folder are kept, so path entries of any other type drop
            // out of the relative path joined below.
            var folders = locations.FullPath
                .Where(x => x.WsType == WsType.Folder)
                .ToList();
            subFolder1 = FolderNames.JoinFolderName(folders.Select(x => x.Name));

            // Fetch the full folder details to get Profile.Class and better audit data
            try
            {
                var folderResult = await Context.ApiClient.DocumentFolder
                    .GetAsync(Context.User.Customer_Id, Context.Library.Id, Input.Id)
                    .DefaultAwait();
                // If the result or its Data is null, the original record is kept and the frame is
                // built from that data instead.
                Input = folderResult?.Data ?? Input;
            }
            catch (Exception ex)
            {
                // A failed detail fetch is swallowed, and the folder is still emitted from the
                // record already in hand.
                ex.Ignore();
            }

            // Extract category/class from the full details
            string? categoryId = AgentHelpers.GetDocumentCategoryId(Input.Profile?.Class, Input.Profile?.SubClass);

            // Get parent from Custom1 (legal matter) or Custom2 (sub-matter)
            var (parentPath, parentType) = AgentHelpers.GetParentId(Input.Workspace_Id, Input.Profile?.Custom1, Input.Profile?.Custom2);

            // Status defaults to Unknown with a warning that it could not be translated. Only
            // folders whose Folder_Type is Empty get a definite status, Skipped, with an
            // empty-folder comment.
            var status = PacketStatus.Unknown;
            string statusComment = FrameComments.Warning_UnableToTranslateStatus();
            if (Input.Folder_Type == FolderType.Empty)
            {
                status = PacketStatus.Skipped;
                statusComment = FrameComments.Skipped_EmptyFolder();
            }

            // Either comment is wrapped by FrameComments.Warning. The serialized content is the
            // detailed record when the second fetch succeeded, otherwise the original input.
            yield return new Frame<DocumentFolderPacket>()
            {
                Comment = FrameComments.Warning(statusComment),
                Original =
                {
                    Status = status,
                    Id = id,
                    Folder = { RelativePath = subFolder1 },
                    Parent = PolymorphicIds.From(parentPath, parentType),
                    DocumentCategory = { Id = categoryId },
                    Created = { By = PolymorphicIds.FromUser(AgentHelpers.FixUserId(Input.Owner, this.LibraryUsers)) },
                    Updated =
                    {
                        At = Input.Edit_Date,
                    },
                },
                Source =
                {
                    Content = AgentHelpers.Serialize(Input),
                    View_Url = this.GetViewUrl(Input),
                },
            }.Create();
        }

        if (this.Include_DocumentFolderSecurity.IsEnabled())
        {
            // Security frames are passed through unchanged. The generator receives the folder's
            // WsType and ties its output to the DocumentFolderPacket table through My_Type and the
            // folder id.
            await foreach (var item in new SecurityGenerator()
            {
                ApiClient = Context.ApiClient,

                Source_Customer_Id = Context.User.Customer_Id,
                Source_Library_Id = Context.Library.Id,
                Source_Object_Id = Input.Id,
                Source_Object_Type = Input.WsType,

                My_Ids = [id],
                My_Type = schemaTable,
            }.GenerateAsync().DefaultAwait())
            {
                yield return item;
            }
        }
    }

    protected override IAsyncEnumerable<DocumentFolderJson> GetItemsAsync(CancellationToken Token)
    {
        return this.Cache;
    }
}
