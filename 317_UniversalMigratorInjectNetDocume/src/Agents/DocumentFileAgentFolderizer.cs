/*
 * Combines container add and remove child requests per parent id into single API calls. Each call
 * drops its children into a per-parent queue, then waits its turn on a per-parent lock and sends
 * whatever has built up in that queue. Concurrent callers for the same parent therefore share one
 * request. Adds and removes keep separate queues but share the parent lock, so the two kinds never
 * run at the same time for one parent.
 */
namespace UniversalMigrator.Inject.NetDocuments.Agents;

using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;

/// <summary>A service used to batch outgoing container child requests into larger group updates per parent for efficiency purposes.</summary>
internal class DocumentFileAgentFolderizer : AsyncInitializer
{
    /// <summary>
    /// Only DefaultClient is used; if it is null, DoWorkAsync throws NoValidApiClientException
    /// before anything is queued.
    /// </summary>
    public required ApiClientInfoResults ApiClients { protected get; init; }

    /// <summary>
    /// Each lock pool is keyed by parent id, so work for different parents never blocks each other.
    /// </summary>
    private AsyncLockPool<string> AddLock { get; } = new();
    private ConcurrentDictionary<string, ConcurrentBag<string>> AddQueue { get; } = [];
    private AsyncLockPool<string> RemoveLock { get; } = new();
    private ConcurrentDictionary<string, ConcurrentBag<string>> RemoveQueue { get; } = [];
    private AsyncLockPool<string> ParentLock { get; } = new();

    /// <summary>Schedules adding the children to the ParentId</summary>
    public Task AddChildrenAsync(ContainerAddChildrenRequest Input)
    {
        // EnvId is treated as the parent id, and the children are copied into an ImmutableArray.
        return AddChildrenAsync(Input.EnvId, [.. Input.Children]);
    }

    /// <summary>Schedules adding the children to the ParentId</summary>
    public async Task AddChildrenAsync(string ParentId, ImmutableArray<string> Children)
    {
        await DoWorkAsync(
            ParentId,
            Children,
            ApiClients.DefaultClient,
            AddLock,
            AddQueue,
            ParentLock,
            async (ApiClient, ParentId, Children) =>
            {
                ContainerAddChildrenRequest Input = new()
                {
                    EnvId = ParentId,
                    Children = ImmutableList.Create([.. Children])
                };
                await ApiClient.Container.AddChildrenAsync(Input).DefaultAwait();
            }
        ).DefaultAwait();
    }

    /// <summary>Schedules removing the children from the ParentId</summary>
    public Task RemoveChildrenAsync(ContainerRemoveChildrenRequest Input)
    {
        return RemoveChildrenAsync(Input.EnvId, [.. Input.Children]);
    }

    /// <summary>Schedules removing the children from the ParentId</summary>
    public async Task RemoveChildrenAsync(string ParentId, ImmutableArray<string> Children)
    {
        await DoWorkAsync(
            ParentId,
            Children,
            ApiClients.DefaultClient,
            RemoveLock,
            RemoveQueue,
            ParentLock,
            async (ApiClient, ParentId, Children) =>
            {
                ContainerRemoveChildrenRequest Input = new()
                {
                    EnvId = ParentId,
                    Children = ImmutableList.Create([.. Children])
                };
                await ApiClient.Container.RemoveChildrenAsync(Input).DefaultAwait();
            }
        ).DefaultAwait();
    }

    /// <summary>Queues the children and sends all queued children for the ParentId in one request</summary>
    private static async Task DoWorkAsync(
        string ParentId,
        ImmutableArray<string> Children,
        ApiClient ApiClient,
        AsyncLockPool<string> ActionLock,
        ConcurrentDictionary<string, ConcurrentBag<string>> ActionQueue,
        AsyncLockPool<string> ParentLock,
        Func<ApiClient, string, ConcurrentBag<string>, Task> ActionAsync
    )
    {
        if (ApiClient is null)
        {
            throw new NoValidApiClientException();
        }
        ConcurrentBag<string>? ToDo = null;
        // Enqueueing under ActionLock keeps this Add from racing with the TryRemove below, which
        // could otherwise detach a bag while a child is still being added to it.
        using (await ActionLock.LockAsync(ParentId).DefaultAwait())
        {
            ActionQueue.GetOrAdd(ParentId, (x) => []).Add(Children);
        }
        using (await ParentLock.LockAsync(ParentId).DefaultAwait())
        {
            using (await ActionLock.LockAsync(ParentId).DefaultAwait())
            {
                // Suppose callers A (x, y) and B (z) both queue for parent P and A gets ParentLock
                // first. A removes the bag {x, y, z} and sends it in one request. B waits for
                // ParentLock until A's request finishes, then finds nothing left and returns.
                if (ActionQueue.TryRemove(ParentId, out ConcurrentBag<string>? Removed))
                {
                    ToDo = Removed;
                }
            }
            // A null value means an earlier holder of ParentLock already sent this call's
            // children.
            if (ToDo is not null)
            {
                await ActionAsync(ApiClient, ParentId, ToDo).DefaultAwait();
            }
        }
    }
}
