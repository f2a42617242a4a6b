/*
 * Fetches an attachment by id through the API client's blob sender and returns it as a temporary
 * file, or throws with the server's error message.
 */
using System.Net.Http;
using System.Threading.Tasks;


namespace UniversalMigrator.Connectivity.CenterBase;


public class AttachmentEndpoint : Endpoint {
    public async Task<TemporaryFile?> DownloadAsync(string Id, CancellationToken Token = default) {
        string Url = this.ApiClient.Shard.ApiHost.AbsoluteUri(Strings.aon + Id);
        HttpResponseMessage ResponseMessage = await this.ApiClient.GetResponseAsync(this.ApiClient.BlobSender, Url, Token: Token).DefaultAwait();
        TemporaryFile? Output = await ResponseMessage.ReadSuccessAsTemporaryFileAsync(Token).DefaultAwait();
        // With no file, the body is parsed as ErrorResultsJson; a missing or blank message means
        // null is returned instead of an exception.
        if (Output is null) {
            var ErrorResult = await this.ApiClient.AcceptJsonAsync<ErrorResultsJson>(ResponseMessage, Token).DefaultAwait();
            string? Error = ErrorResult?.ErrorMessage;
            if (Error is not null && Error.IsNotBlank())
                throw new InvalidOperationException(Error);
        }
        return Output;
    }
}
