/*
 * Fetches one page of tasks for a single matter, sending the matter id, filter, sort and paging
 * values as form content on a GET request.
 */
using UniversalMigrator.Connectivity.FirmCentral.Tasks.GetPagedTasks;

namespace UniversalMigrator.Connectivity.FirmCentral;

public class TaskEntryEndpoint : Endpoint
{
    /// <summary>
    /// Only one page is returned. To get further tasks, callers must call again with startIndex
    /// advanced by minResultsPerPage. The empty default filter is still sent as a parameter.
    /// </summary>
    public async Task<TaskResponseJson?> ListAsync(string matterId, string filter = "", string sortOptions = "dueDate:asc,title:asc", int startIndex = 0, int minResultsPerPage = 100)
    {
        var headers = await ApiClient.CreateMatterHeadersAsync();

        var requestParameters =  new Dictionary<string, string>
        {
            [MatterIdParameterName] = matterId,
            [FilterParameterName] = filter,
            [SortOptionsParameterName] = sortOptions,
            [StartIndexParameterName] = startIndex.ToString(),
            [MinResultsPerPageParameterName] = minResultsPerPage.ToString()
        };

        var listUrl = ApiClient.AbsoluteUri(GetPagedTasksV2ListPageRelativeUri);

        var request = ApiClient
            .HttpRequestBuilder
            .HttpGet()
            .Uri(listUrl)
            .FormContent(requestParameters)
            .MessageHeaders(headers);

        return await ApiClient.GetJsonAsync<TaskResponseJson>(request);

    }
}
