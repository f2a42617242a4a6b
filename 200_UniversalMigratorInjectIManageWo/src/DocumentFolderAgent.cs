/*
 * Creates or finds a document folder path inside a matter's workspace. It can also set class and
 * subclass taken from a document category. The parent must be a matter packet; its stored result
 * supplies the workspace id. The folder name is split into path segments and resolved through a
 * cached find-or-create call. Class and subclass are sent in a second call, only when the returned
 * item's WsType is _2_I_Amcabinet.
 */
using System;
using System.Collections.Immutable;
using System.Linq.Expressions;
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading.Tasks;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using System.Numerics;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.IManageWork;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.IManageWork.Agents;

class DocumentFolderAgent
    : Agent<DocumentFolderPacket, DocumentFolderJson?, Include_DocumentFolder>
{
    public required Map_Id_To_Result<MatterPacket, MatterResultId> Matters
    { protected get; init; }

    public required Map_Id_To_Result<DocumentCategoryPacket, DocumentCategoryResultId> DocumentCategories
    { protected get; init; }

    protected override async Task<DocumentFolderJson?> InjectItemAsync(Frame<DocumentFolderPacket> Input, AgentContext Context)
    {
        DocumentFolderJson? ret = null;
        // Stops here unless the parent is a matter packet, since the Matters lookup below expects
        // a matter id.
        StorageAccess.AssertIfInvalid(Input, x => x.Final.Parent.Type, MigrationDbContextTables.MatterPacket);
        var parent = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Parent.Id);
        // Both selectors point at the same document category id, so class and subclass come from
        // that single category result.
        var documentCategoryRef = GetClass(Context, Input, x => x.Final.DocumentCategory.Id, x => x.Final.DocumentCategory.Id, DocumentCategories);
        String? @class = documentCategoryRef.Item1, subClass = documentCategoryRef.Item2;
        if (ret is null)
        {
            // Each segment is one nesting level, so a multi-level name yields a chain of folders
            // under the workspace.
            var names = Input.Final.Folder.SplitFolderName().ToImmutableArray();
            var (wstype, id) = await Context.ApiClient.ContainerItem.CachedFindOrCreateFolderAsync(
                    Context.User.Customer_Id,
                    Context.Library.Id,
                    WsType._3_I_Amfolder,
                    parent.Workspace_Id,
                    names)
                        .ConfigureAwait(false);
            ret = new DocumentFolderJson() { Id = id, WsType = wstype, };
        }
        // The pattern also requires a non-null id, because the update call needs it to address the
        // item.
        if (ret is { Id: { } rid, WsType: WsType._2_I_Amcabinet })
        {
            var request = new AddFolderCommand
            {
                Class = @class,
                SubClass = subClass,
            };

            // If the update returns no data, the folder from find-or-create is kept as the result.
            ret = (await Context.ApiClient.DocumentFolder
                .UpdateAsync(Context.User.Customer_Id, Context.Library.Id, rid, request)
                .ConfigureAwait(false))?.Data ?? ret;
        }
        return ret;
    }
}
