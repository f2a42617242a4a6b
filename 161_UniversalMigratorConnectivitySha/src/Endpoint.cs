/*
 * Base class for SharePoint REST endpoints. It turns shard-relative paths into absolute URIs,
 * sends GET requests through the owning ApiClient's authenticated builder and JSON sender, and
 * deserializes the body. Unsuccessful responses become an ApiException carrying the server's error
 * message when that message can be read. ListPagesAsync chains pages by following the next-page
 * link in each response.
 */
namespace UniversalMigrator.Connectivity.Sharepoint;

public class Endpoint : DisplayClass
{
    public required ApiClient ApiClient { get; init; }

    protected UriBuilder AbsoluteUriBuilder(string Uri) => new(AbsoluteUri(Uri));

    /// <summary>
    /// Plain string concatenation, with no separator added between the two parts.
    /// </summary>
    protected string AbsoluteUri(string Uri) => ApiClient.Shard.Uri + Uri;

    protected LinearCursorWalker<T> ListPagesAsync<T>(string Uri, int PageSize) => new()
    {
        PageSize = PageSize,
        GetPageAsync = (async Request =>
        {
            // Page zero uses the starting Uri; each later page uses the cursor that the previous
            // response returned as Page_Next.
            string GetUri = Request.PageIndex == 0 ? Uri : Request.Page;
            DataListResponseJson<T>? Temp = await GetPageAsync<T>(GetUri, Request.PageSize, Request.Token);
            return new GetCursorResponse<string, T>()
            {
                Next = Temp?.Page_Next,
                Values = Temp?.Data
            };
        }),
    };

    protected (string Name, string Value) GetHeader_PageSize(long Input) => ("Prefer", $"maxpagesize={Input}");

    protected (string Name, string Value) GetHeader_IncludeAllAnnotations() => ("Prefer", "odata.include-annotations=\"*\"");

    protected async Task<DataListResponseJson<T>?> GetPageAsync<T>(string Uri, long PageSize, CancellationToken Token)
    {
        DataListResponseJson<T>? ret = null;

        // A blank Uri returns null without sending a request.
        if (Uri.IsNotBlank())
        {
            // Two Prefer headers are sent: one asks for all OData annotations, and the other
            // limits the page to PageSize items.
            ret = await AcceptJsonAsync<DataListResponseJson<T>?>(ApiClient.AuthenticatedBuilder.HttpGet().Uri(Uri)
                .AcceptJson()
                .MessageHeaders(GetHeader_IncludeAllAnnotations(), GetHeader_PageSize(PageSize)), Token);
        }

        return ret;
    }

    protected async Task<T?> SelectItemAsync<T>(string Uri, CancellationToken Token)
    {
        T? ret = default;

        if (Uri.IsNotBlank())
        {
            ret = await AcceptJsonAsync<T?>(ApiClient.AuthenticatedBuilder.HttpGet().Uri(Uri)
                .MessageHeaders(GetHeader_IncludeAllAnnotations()), Token);
        }

        return ret;
    }

    protected Task<T?> AcceptJsonAsync<T>(string Uri, CancellationToken Token) =>
        AcceptJsonAsync<T?>(ApiClient.AuthenticatedBuilder.HttpGet().Uri(Uri).AcceptJson(), Token);

    protected async Task<T?> AcceptJsonAsync<T>(IHttpRequestMessageBuilder Message, CancellationToken Token)
    {
        HttpResponseMessage Response = await ApiClient.JsonSender.SendAsync(Message, Token);

        return await AcceptJsonAsync<T>(Response, Token);
    }

    protected async Task<T> AcceptJsonAsync<T>(HttpResponseMessage Response, CancellationToken Token)
    {
        // The body is read before the status check so that the error branch can parse it.
        string ResponseString = await Response.Content.ReadAsStringAsync(Token);

        if (!Response.IsSuccessStatusCode)
        {
            // Initialize with a bit of a default
            ApiException Exception = new($"Response not successful: {Response.StatusCode}");

            try
            {
                // If the error body parses and has an error message, that text replaces the
                // status-only message. Parse failures are ignored, and the default exception is
                // thrown.
                ResponseJson? Temp = ConfiguredJsonSerializers.Default.Deserialize<ResponseJson>(ResponseString);

                if (Temp?.Error?.Message is { } ErrorMessage) Exception = new(ErrorMessage);

            }
            catch (Exception e)
            {
                e.Ignore();
            }


            throw Exception;
        }

        return ConfiguredJsonSerializers.Default.Deserialize<T>(ResponseString);
    }
}
