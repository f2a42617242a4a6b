/*
 * Injects source document folders into one destination matter. Each folder packet's relative path
 * is split into segments, and the folder is found or created by that path under the matter through
 * the cached API client. The found folder then gets its source created and updated times written
 * as external properties, which are sent in a separate folder update. The matter id comes from the
 * shared MatterIdResolver. Packets are grouped one per item for the action plan.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Data.ExternalProperties;
using System.Runtime.ExceptionServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IxroNo;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.IxroNo.Clio.Agents.Injectors
{
    internal class DocumentFolderAgent : Agent<DocumentFolderPacket, long, CYNOVIA.Clio.Entities.Json.FolderJson, DocumentFolderAgentOptions>
    {
        public required MatterIdResolver MatterIdResolver { protected get; init; }
        public required FastFolderSynchronizer Folders { protected get; init; }

        /// <summary>
        /// Each packet forms its own group, so every folder is planned as a separate item.
        /// </summary>
        protected override IEnumerable<System.Linq.Expressions.Expression<Func<Frame<DocumentFolderPacket>, object?>>> ActionPlanBuilder_GroupBy() 
        {
            yield return ActionPlanBuilderGrouping.GroupByItem<DocumentFolderPacket>();
        }

        /// <summary>
        /// Splits a relative path into its non-empty segments and cuts each one to at most
        /// Name_MaxLength characters, the folder-name limit of the entry validator.
        /// </summary>
        public static List<string> SafePath(string Path)
        {
            var ret = Path.SplitPath(StringSplitOptions.RemoveEmptyEntries).Select(x => (v: x, TrimmedName: x.SafeSubstring(..FileSystemEntryJsonValidator.Name_MaxLength))).Select(v => v.TrimmedName).ToList();
            return ret;
        }

        protected override async Task<CYNOVIA.Clio.Entities.Json.FolderJson?> InjectItemAsync(Frame<DocumentFolderPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            CYNOVIA.Clio.Entities.Json.FolderJson? ret = default;
            // Only runs when the default client is the cached one, the packet has no destination
            // id yet, and its parent is a matter packet; in any other case null is returned and
            // nothing is created.
            if (ApiClients.DefaultClient is CachedApiClient ApiClient && Input.Result.Id.IsBlank() && Input.Final.Parent.Type == MigrationDbContextTables.MatterPacket)
            {
                // With no resolved destination matter id, nothing is injected and null is
                // returned.
                if (MatterIdResolver.Value is long MatterId)
                {
                    var PathSegments = SafePath(Input.Final.Folder.RelativePath);
                    var ParentType = FileSystemEntryParentType.Matter;
                    // Lookup is by path, so an existing folder with the same segments is reused
                    // instead of a second one being created.
                    var ItemObject = (await ApiClient.FindOrCreateFolder.ByPath(MatterId, ParentType, PathSegments).InvokeAsync().DefaultAwait()) as CYNOVIA.Clio.Entities.Json.FolderJson;
                    if (ItemObject is CYNOVIA.Clio.Entities.Json.FolderJson AlreadyItem)
                    {
                        ret = AlreadyItem;
                        // Source timestamps go into the folder's external properties, and only the
                        // resulting delta operations are put into the update request.
                        var PropertyState = ret.External_Properties();
                        var NeedsUpdateToSet = false;
                        if (Input.Final.Created.At is DateTimeOffset CreateDate)
                        {
                            PropertyState.SetValue(CYNOVIA.Clio.Http.Data.ExternalProperties.StandardExternalProperties.Created_At_Custom, CreateDate);
                            NeedsUpdateToSet = true;
                        }
                        if (Input.Final.Updated.At is DateTimeOffset ModifiedDate)
                        {
                            PropertyState.SetValue(CYNOVIA.Clio.Http.Data.ExternalProperties.StandardExternalProperties.Updated_At_Custom, ModifiedDate);
                            NeedsUpdateToSet = true;
                        }
                        var Ops = PropertyState.DeltaOperations();
                        // An update is sent when either date was set or the property state reports
                        // pending operations.
                        if (NeedsUpdateToSet || Ops.Count > 0)
                        {
                            try
                            {
                                CYNOVIA.Clio.Http.Data.FolderRequest Request = new()
                                {
                                    External_Properties = Ops
                                };
                                await ApiClient.Folders.UpdateItem.WithId(AlreadyItem.Id, Request).InvokeAsync().DefaultAwait();
                            }
                            catch (Exception ex)
                            {
                                // A failed update is ignored, so the found or created folder is
                                // still returned as the result.
                                ex.Ignore();
                            }
                        }
                    }
                }
            }
            return ret;
        }
    }
}
