/*
 * Adds binary download to the documents endpoint: DownloadAsync sends an authorized GET for one
 * document id through the client's shared sender and saves the reply as a temporary file,
 * returning null for a blank id.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.PracticePanther;

public class DocumentFileEndpoint : JsonEndpoint<DocumentFileJson>
{
    protected override string GetFragment() => "documents";

    public async System.Threading.Tasks.Task<System.IO.TemporaryFile> DownloadAsync(
        string Id,
        System.Threading.CancellationToken Token = default
    )
    {
        System.IO.TemporaryFile ret = null;

        if (Id.IsNotBlank())
        {
            var Message = ApiClient.Builder.HttpGet().Uri(AbsoluteUri("documents/" + Id));
            var Response = await ApiClient.Sender.SendAsync(Message, Token);

            ret = await Response.ReadSuccessAsTemporaryFileAsync(Token);
        }

        return ret;
    }
}
