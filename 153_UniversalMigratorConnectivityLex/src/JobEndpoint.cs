using System.Net.Http;

namespace UniversalMigrator.Connectivity.LexWorkplace;

/// <summary>
/// Background jobs: starting one through another endpoint's request, and waiting for its result.
/// </summary>
public class JobEndpoint : Endpoint<JobJson>
{
    /// <summary>
    /// Time between two reads of a running job.
    /// </summary>
    private static readonly TimeSpan PollInterval = TimeSpan.FromSeconds(2);

    /// <summary>
    /// Sends a request that starts a job and reads the reply as the job start.
    /// </summary>
    public async Task<ItemResponseJson<StartJobJson>> StartResponseAsync(IHttpRequestMessageBuilder Request, CancellationToken Token = default)
    {
        return await AcceptItemResponseAsync<StartJobJson>(ApiClient.DefaultSender, Request, Token);
    }

    public async Task<ItemResponseJson<JobJson>> GetResponseAsync(long Id, CancellationToken Token = default)
    {
        // The job path is not known from the tree; "job/{id}" follows the form of the other paths.
        var absUri = ApiClient.Shard.ApiHost.AbsoluteUri($"job/{Id}", null);
        var request = ApiClient.AuthenticatedBuilder
            .HttpGet()
            .Uri(absUri);

        return await AcceptItemResponseAsync<JobJson>(ApiClient.DefaultSender, request, Token);
    }

    /// <summary>
    /// Reads the job until it carries its data, the service flags a problem, or no job comes back;
    /// a null Id gives null without a request.
    /// </summary>
    public async Task<JobJson?> WaitForCompletionAsync(long? Id, CancellationToken Token = default)
    {
        JobJson? ret = null;
        if (Id is { } JobId)
        {
            while (true)
            {
                var Response = await GetResponseAsync(JobId, Token).DefaultAwait();
                ret = Response.AsData();
                if (ret is null || Response?.Problem == true || ret.JobData.IsNotBlank())
                    break;

                await Task.Delay(PollInterval, Token).DefaultAwait();
            }
        }
        return ret;
    }
}
