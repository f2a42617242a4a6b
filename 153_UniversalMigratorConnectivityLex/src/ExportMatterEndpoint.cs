/*
 * Exports a matter to a local temporary file. A POST starts an export job, the job client waits
 * for it to finish, and the job's data string is parsed for a signed URL whose contents are then
 * downloaded. StartJobAsync can also be called on its own to start the job without waiting.
 */
using System.Extensions;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LexWorkplace;

internal record ExportMatterResponseJson : JsonRecord
{
    protected override Type EqualityContract { get; } = typeof(ExportMatterResponseJson);

    public String? SignedUrlResult { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(SignedUrlResult);
    }
}

public class ExportMatterEndpoint : Endpoint
{
    public async Task<TemporaryFile?> ExportAsync(Int64 MatterId, CancellationToken Token = default)
    {
        TemporaryFile? ret = default;

        var job = await StartJobAsync(MatterId, Token);

        var jobs = ApiClient.Job;

        // If starting the job returned nothing, a null id is passed on to the wait.
        var jobJson = await jobs.WaitForCompletionAsync(job?.Id, Token);

        var signedData = jobJson?.JobData;

        // Blank job data, a payload that yields no record, or a blank URL all leave ret null, so
        // callers must handle a null file.
        if (signedData.IsNotBlank())
        {
            var signedExport = StaticJsonSerializer<ApiClientSerializer>.Instance.TryDeserialize<ExportMatterResponseJson>(signedData);
            var uri = signedExport?.SignedUrlResult;

            if (uri is not null && uri.IsNotBlank())
            {
                // Grab contents, write to media
                var request = ApiClient
                    .UnauthenticatedBuilder
                    .HttpGet()
                    .Uri(uri);

                // The signed URL is requested without API authentication through the blob sender.
                // The response is disposed only after its body has been read into the file.
                using var message = await ApiClient.BlobSender.SendAsync(request, Token);

                ret = await message.ReadSuccessAsTemporaryFileAsync(Token);
            }
        }

        return ret;
    }

    public Task<StartJobJson?> StartJobAsync(Int64 MatterId, CancellationToken Token = default)
    {
        return StartJobResponseAsync(MatterId, Token).AsDataAsync();
    }

    public async Task<ItemResponseJson<StartJobJson>> StartJobResponseAsync(Int64 MatterId, CancellationToken Token = default)
    {
        var absUri  = ApiClient.Shard.ApiHost.AbsoluteUri("export/matter", null);

        // The body is a JSON object such as {"matter":42} for matter 42.
        var payload = new Dictionary<String, Object> { ["matter"] = MatterId };

        var request = ApiClient.AuthenticatedBuilder.HttpPost()
            .Uri(absUri)
            .JsonContent(payload);

        return await ApiClient.Job.StartResponseAsync(request, Token);
    }
}
