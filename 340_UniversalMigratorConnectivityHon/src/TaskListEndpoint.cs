/*
 * Lists tasks by having a concurrent page walker fetch numbered pages through GetPageAsync, which
 * builds each request path from a page size and a page number. ListInternalAsync only sets up the
 * walker and returns it as the async sequence of tasks.
 */
namespace UniversalMigrator.Connectivity.Honeybook;
public class TaskListEndpoint : GetListEndpoint<TaskJson>
{
    protected override global::System.Collections.Generic.IAsyncEnumerable<TaskJson> ListInternalAsync(global::System.Threading.CancellationToken Token)
    {
        global::System.Net.Http.ConcurrentPageWalker<string, TaskJson> walker = new global::System.Net.Http.ConcurrentPageWalker<string, TaskJson>();
        ((global::System.Net.Http.ConcurrentPageWalker<TaskJson>)walker).PageSize = 20;
        ((global::System.Net.Http.ConcurrentPageWalker<TaskJson>)walker).GetPageAsync = (async (global::System.Net.Http.GetPageRequest<int> request) =>
        {
            global::System.Nullable<global::System.Collections.Immutable.ImmutableArray<TaskJson>> values = await global::System.Threading.Tasks.AwaitExtensions.DefaultAwait(GetPageAsync(request.PageSize, request.Page, request.Token));
            return new global::System.Net.Http.GetPageResponse<TaskJson> { Values = values };
        });
        return walker;
    }
    /// <summary>
    /// Builds the path from fixed pieces, PerPage and Page + 1, so a Page of 0 is sent as 1 and a
    /// Page of 3 as 4.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::System.Nullable<global::System.Collections.Immutable.ImmutableArray<TaskJson>>> GetPageAsync(long PerPage, long Page, global::System.Threading.CancellationToken Token = default)
    {
        return this.GetJsonAsync<global::System.Nullable<global::System.Collections.Immutable.ImmutableArray<TaskJson>>>($"{HoneybookExtensions.aa.mf()}{PerPage}{HoneybookExtensions.aa.md()}{Page + 1}", Token);
    }
}
