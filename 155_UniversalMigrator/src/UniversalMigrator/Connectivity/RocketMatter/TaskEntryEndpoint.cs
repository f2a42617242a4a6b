using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Json.RocketMatter.TaskEntries;
using UniversalMigrator.Connectivity.Json.RocketMatter.TaskEntries.SearchRequests;

namespace UniversalMigrator.Connectivity.RocketMatter;

/* SPECIMEN
 * [POST] /tenant/Editor3/api/services/app/taskentry/GetAllFilteredTaskEntries?_maxResultCount=10&_skipCount=10&_searchText=NULL&_taskType=NULL
 */
public class TaskEntryEndpoint : PageEndpoint<long, TaskEntryJson>
{
    /// <summary>
    /// Fetches one page of task entries by POST; a missing response yields null rather than an
    /// empty array.
    /// </summary>
    public override async Task<ImmutableArray<TaskEntryJson>?> GetPageAsync(long Page, bool? ThrowOnException, CancellationToken Token)
    {
        // The skip is the page index times the page size, so with PageSize 10 and Page 3 the
        // request asks for 10 entries after skipping 30.
        var content = new { Input = new { SearchText = (string?)null, TaskType = (string?)null, MaximumResultCount = SearchRequests.PageSize, SkipCount = SearchRequests.PageSize * Page } };
        var uri = @"GetAllFilteredTaskEntries";
        var response = await ApiClient.SendResponseAsync<TaskEntryListResponseJson>(HttpMethod.Post, uri, content, ThrowOnException, Token).DefaultAwait();
        return response?.Data;
    }
}
