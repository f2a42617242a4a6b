/*
 * Downloads one attachment by id with a GET request built from the API client, and saves a
 * successful response body to a temporary file.
 */
using System.Net.Http.Headers;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.CosmoLex;

public class AttachmentEndpoint : Endpoint
{
    public async Task<TemporaryFile?> DownloadAsync(string Id)
    {
        TemporaryFile? result = default;

        // A blank id returns null without sending any request.
        if (Id.IsNotBlank())
        {
            var url = ApiClient.AbsoluteUri(/*lang=json,strict*/ "attachments/" + Id);

            var request =
                ApiClient
                .CreateBuilder()
                .HttpGet()
                .Uri(url);

            result = await (await ApiClient.HttpRequestMessageSender.SendAsync(request).DefaultAwait()).ReadSuccessAsTemporaryFileAsync().DefaultAwait();
        }

        return result;
    }
}
