/*
 * Lists the time entries of one company by having a concurrent page walker fetch numbered pages
 * through GetPageAsync. The company comes from Company_Id, which every page request reads, and
 * each request path combines it with the page size and page number.
 */
namespace UniversalMigrator.Connectivity.Honeybook;
public class TimeEntryListEndpoint : GetListEndpoint<TimeEntryJson>
{
    /// <summary>
    /// Required company whose entries are listed; the walker callback reads it again on every page
    /// request.
    /// </summary>
    public required string Company_Id { get; init; }

    protected override global::System.Collections.Generic.IAsyncEnumerable<TimeEntryJson> ListInternalAsync(global::System.Threading.CancellationToken Token)
    {
        global::System.Net.Http.ConcurrentPageWalker<string, TimeEntryJson> walker = new global::System.Net.Http.ConcurrentPageWalker<string, TimeEntryJson>();
        ((global::System.Net.Http.ConcurrentPageWalker<TimeEntryJson>)walker).PageSize = 20;
        ((global::System.Net.Http.ConcurrentPageWalker<TimeEntryJson>)walker).GetPageAsync = (async (global::System.Net.Http.GetPageRequest<int> request) =>
        {
            global::System.Nullable<global::System.Collections.Immutable.ImmutableArray<TimeEntryJson>> values = await global::System.Threading.Tasks.AwaitExtensions.DefaultAwait(GetPageAsync(Company_Id, request.PageSize, request.Page, request.Token));
            return new global::System.Net.Http.GetPageResponse<TimeEntryJson> { Values = values };
        });
        return walker;
    }

    /// <summary>
    /// Takes the company as a parameter, so a single page can be fetched for any company. The path
    /// embeds it, then PerPage and Page + 1; for example, Page 2 with PerPage 20 asks for page 3
    /// with 20 entries.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::System.Nullable<global::System.Collections.Immutable.ImmutableArray<TimeEntryJson>>> GetPageAsync(string Company_Id, long PerPage, long Page, global::System.Threading.CancellationToken Token = default)
    {
        return this.GetJsonAsync<global::System.Nullable<global::System.Collections.Immutable.ImmutableArray<TimeEntryJson>>>($"{HoneybookExtensions.aa.mg()}{Company_Id}{HoneybookExtensions.aa.mh()}{PerPage}{HoneybookExtensions.aa.md()}{Page + 1}", Token);
    }
}
