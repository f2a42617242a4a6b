/*
 * Serves invoices through the generic Endpoint with string ids, adding a fixed flag to page
 * queries and a job-based download. DownloadAsync requests a job token, polls the jobs endpoint
 * once a second until the job reports success, then downloads the attachment named by the job's
 * token.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.CosmoLex;

public class InvoiceEndpoint : Endpoint<string,
    InvoiceJson>
{
    protected override string GetPageFragment()
    {
        return TO;
    }

    protected override void FillPageUriParams(
        IDictionary<string, string> Target)
    {
        base.FillPageUriParams(Target);
        const bool IncludeAttachmentCount = false;
        // bool.ToString gives "False", so every page request carries that capitalized value.
        Target[TP] = IncludeAttachmentCount.ToString();
    }
    
    public async Task<TemporaryFile?> DownloadAsync(string Id,
        CancellationToken Token = default)
    {
        TemporaryFile? ret = default;

        TokenResponseJson? response = await GetDownloadTokenAsync(Id).DefaultAwait();
        string? AttachmentId = default;
        string? JobId = response?.Token;

        if (JobId is { })
        {
            // There is no attempt limit: the loop ends only on a success state or when
            // Token.ShouldContinue returns false.
            while (Token.ShouldContinue())
            {
                // The delay comes before each poll, so the first status check happens one second
                // after the token is issued.
                await SafeDelay.DelayAsync(TimeSpans.OneSecond, Token).DefaultAwait();
                JobJson? JobResponse =
                    await ApiClient.Jobs.GetItemAsync(JobId, Token).DefaultAwait();
                if (JobResponse?.StateId ==
                    JobJsonState.Success)
                {
                    AttachmentId =
                        JobResponse?.Token;
                    break;
                }
            }
        }

        // If polling stopped before success or no job token came back, AttachmentId is still null
        // and null is returned without a download.
        if (AttachmentId.IsNotBlank())
        {
            ret = await ApiClient.Attachments
               .DownloadAsync(AttachmentId)
               .DefaultAwait();
        }

        return ret;
    }

    private async Task<TokenResponseJson?> GetDownloadTokenAsync(
        params string[] Ids)
    {
        // Blank ids are filtered out, so a blank id from DownloadAsync is sent as an empty array.
        Dictionary<string, dynamic> Content = new Dictionary<string, dynamic>
        {
            {TQ, Ids.EmptyIfNull().WhereIsNotBlank().ToArray()}
        };
        
        string RequestUri =
            ApiClient.AbsoluteUri(TM);
        IHttpRequestMessageBuilder Request = ApiClient.CreateBuilder()
           .HttpPost()
           .Uri(RequestUri)
           .JsonContent(Content);
        HttpResponseMessage HttpResponse = await ApiClient
           .HttpRequestMessageSender.SendAsync(Request)
           .DefaultAwait();
        TokenResponseJson? response = await HttpResponse
           .ReadAsJsonAsync<TokenResponseJson>(
                ConfiguredJsonSerializers.Default)
           .DefaultAwait();
        return response;
    }
}
