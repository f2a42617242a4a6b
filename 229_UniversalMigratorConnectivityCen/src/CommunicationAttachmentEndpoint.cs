/*
 * Downloads one attachment of a communication, addressed by the communication id and the
 * attachment index, as a temporary file.
 */
using System.Net.Http;
using System.Threading.Tasks;


namespace UniversalMigrator.Connectivity.CenterBase;


public class CommunicationAttachmentEndpoint : Endpoint {
    public async Task<TemporaryFile?> DownloadAsync(string Id, long Index, CancellationToken Token = default) {
        string Url = this.ApiClient.Shard.ApiHost.AbsoluteUri($"/api/center/communication/attachment/{Id}/{Index}");
        // No error body is parsed here, so a failed download returns whatever the reader yields.
        return await (await this.ApiClient.GetResponseAsync(this.ApiClient.BlobSender, Url, Token: Token).DefaultAwait()).ReadSuccessAsTemporaryFileAsync(Token).DefaultAwait();
    }
}
