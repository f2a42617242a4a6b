/*
 * Prepares the cached API client for folder work by walking the destination matter's whole folder
 * tree during initialization. It fetches the matter from the web, queues the id of its folder,
 * then repeatedly takes a queued id and searches folders by that parent id, queuing each child
 * found. When no matter id resolves, it makes no calls.
 */
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
using System.Runtime.ExceptionServices;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.IxroNo.Clio.Agents.Injectors
{
    internal class FastFolderSynchronizer : ApiClientSynchronizer
    {
        public required MatterIdResolver MatterId { protected get; init; }

        protected override async Task InitializeAsync(CYNOVIA.Clio.Caching.CachedApiClient ApiClient)
        {
            if (MatterId.Value is long Id)
            {
                //This is very important. We need to iterate until we reach a leave node.
                var MatterItem = await ApiClient.Matters.GetItem.FromWeb.WithId(Id).InvokeAsync().DefaultAwait();
                // Touched makes sure each folder is searched only once, even if its id is queued
                // again.
                HashSet<long> Touched = new();
                List<long?> Queue = new();
                Queue.Add(MatterItem?.Folder?.Id);
                // The loop ends as soon as the next value is not a long, which covers an emptied
                // queue and a matter with no folder (a null id).
                while (Queue.GetConsumingEnumerableLast().FirstOrDefault() is long FolderId)
                {
                    if (!Touched.Add(FolderId))
                    {
                        continue;
                    }
                    var ParentFilter = FilterRequests.Parent_Id(FolderId);
                    // Every child is queued without a check, so the walk reaches leaf folders;
                    // repeats are skipped by Touched.
                    await foreach (CYNOVIA.Clio.Entities.Json.FolderJson Element in ApiClient.Folders.AdaptiveSearch.AsPages(ParentFilter).EnumerateItemsAsync().DefaultAwait())
                    {
                        Queue.Add(Element.Id);
                    }
                }
            }
        }
    }
}
