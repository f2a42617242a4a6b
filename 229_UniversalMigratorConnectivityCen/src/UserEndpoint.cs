/*
 * Adds users in three steps: the requests are written as CSV and uploaded as a file, the returned
 * file id starts an import process, and that process is polled until it reports 100 percent. Each
 * step posts to the shard's API host taken from ApiClient and deserializes the JSON reply into a
 * response record. Other calls read the signed-in user from /api/core/me, merging the wrapper's
 * category into the user, or fetch only the user id.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using CsvHelper.Configuration;

using UniversalMigrator.Connectivity;
using UniversalMigrator.Data;

namespace UniversalMigrator.Connectivity.CenterBase;

/// <summary>
/// Provides operations for retrieving user information (via /me).
/// </summary>
public class UserEndpoint : Endpoint
{
    /// <summary>
    /// Sends a single request as a one-row CSV; the final status is awaited, so the call returns
    /// only after polling stops.
    /// </summary>
    public async Task AddAsync(UserAddRequest Input, CancellationToken Token = default)
    {
        // A missing upload or process response, or one without its id, ends the chain with an
        // exception rather than a silent return.
        UploadUserCsvResponseJson resp1 = await UploadUserCsvAsync(new[] { Input }, Token);
        if (resp1 is null || !resp1.FileId.IsNotBlank())
            throw new InvalidOperationException("User CSV upload returned no file id.");
        ProcessUserCsvResponseJson resp2 = await ProcessUserCsvAsync(resp1?.FileId, Token);
        if (resp2 is null || !resp2.ProcessId.IsNotBlank())
            throw new InvalidOperationException("User CSV processing returned no process id.");
        GetProcessStatusResponseJson resp3 = await GetFinalProcessStatusAsync(resp2?.ProcessId, Token);
    }
    private async Task<GetProcessStatusResponseJson> GetFinalProcessStatusAsync(string ProcessId, CancellationToken Token)
    {
        // The percentage that ends polling.
        int bak = 100;
        GetProcessStatusResponseJson? ret = null;
        bool More = true;
        // A blank process id skips the loop and returns null; a null response compares unequal to
        // 100 and keeps polling.
        while (More && ProcessId.IsNotBlank())
        {
            ret = await GetProcessStatusAsync(ProcessId, Token);
            // Example: replies of 40 and then 100 cause one one-second delay and return the 100
            // reply.
            if (ret?.PercentComplete == bak)
            {
                break;
            }

            await SafeDelay.DelayAsync(TimeSpans.OneSecond, Token);
        }

        return ret;
    }
    private async Task<GetProcessStatusResponseJson> GetProcessStatusAsync(string ProcessId, CancellationToken Token)
    {
        Dictionary<string, string> dic = new()
        {
            { "process_id", ProcessId }
        };
        // The id is sent as JSON content {"process_id": id}.
        IHttpRequestMessageBuilder bld = ApiClient.HttpRequestMessageBuilder.HttpPost().JsonContent(dic);
        string uri = ApiClient!.Shard!.ApiHost.AbsoluteUri("/api/core/process/status");
        return await ApiClient.GetJsonAsync<GetProcessStatusResponseJson>(ApiClient.DefaultSender, uri, null, bld, Token);
    }
    private async Task<UploadUserCsvResponseJson> UploadUserCsvAsync(IEnumerable<UserAddRequest> Input, CancellationToken Token)
    {
        string Content = CsvHelper.Write.ToString(Input);
        IHttpRequestMessageBuilder bld = ApiClient.HttpRequestMessageBuilder.HttpPost().MultiPartContent(x =>
        {
            // One CSV part named users_file_upload, with a file name built from the host name and
            // the UTC date as yyyy-MM-dd.
            x.Add(new StringContent(Content, null, "text/csv"), "users_file_upload", $"{ApiClient!.Shard!.ApiHost.HostName}-{TimeProvider.System.GetUtcNow():yyyy-MM-dd}.csv");
        });
        string uri = ApiClient!.Shard!.ApiHost.AbsoluteUri("/api/admin/data-io/userimport-v2/upload");
        return await ApiClient.GetJsonAsync<UploadUserCsvResponseJson>(ApiClient.DefaultSender, uri, null, bld, Token);
    }
    private async Task<ProcessUserCsvResponseJson> ProcessUserCsvAsync(string FileId, CancellationToken Token)
    {
        IHttpRequestMessageBuilder bld = ApiClient.HttpRequestMessageBuilder.HttpPost();
        string uri = ApiClient!.Shard!.ApiHost.AbsoluteUri("/api/admin/data-io/userimport-v2/");
        // The file id is passed as GetJsonAsync's third argument rather than as request content; a
        // null id becomes an empty string.
        Dictionary<string, string> dic = new()
        {
            { "users_file_upload", FileId ?? string.Empty }
        };
        return await ApiClient.GetJsonAsync<ProcessUserCsvResponseJson>(ApiClient.DefaultSender, uri, dic, bld, Token);
    }
    public async Task<UserWrapperJson?> GetCurrentUserWrapperAsync(CancellationToken Token = default)
    {
        string uri = ApiClient!.Shard!.ApiHost.AbsoluteUri($"/api/core/me");
        UserWrapperJson? ret = await ApiClient.GetJsonAsync<UserWrapperJson?>(ApiClient.DefaultSender, uri, null, null, Token);
        UserJson? user = ret?.User;
        if (user is { })
        {
            // The records are copied with 'with', and the wrapper's category replaces the user's
            // whenever it is non-null.
            ret = ret! with
            {
                User = user! with
                {
                    Category = ret?.Category ?? user!.Category
                }
            };
        }

        return ret;
    }
    public async Task<UserJson?> GetCurrentUserAsync(CancellationToken Token = default)
    {
        UserWrapperJson? wrp = await GetCurrentUserWrapperAsync(Token);
        // Null when either the wrapper or its user is missing.
        return wrp?.User is object ? wrp.User : null;
    }
    public async Task<string?> GetCurrentUserIdAsync(CancellationToken Token = default)
    {
        string uri = ApiClient!.Shard!.ApiHost.AbsoluteUri($"/api/core/me/userid");
        // The reply body is deserialized directly as a JSON string.
        return await ApiClient.GetJsonAsync<string?>(ApiClient.DefaultSender, uri, null, null, Token);
    }
}
