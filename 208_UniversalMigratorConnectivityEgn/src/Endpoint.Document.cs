using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Egnyte;

namespace UniversalMigrator.Connectivity.Egnyte
{
    public class DocumentBlobEndpoint : Endpoint
    {
        protected static string Endpoint { get; } = "/pubapi/v1/blob/{id}";

        /// <summary>
        /// The id fills the "{id}" placeholder of the path; a null id is coalesced first. The whole
        /// body goes to a temporary file the caller owns.
        /// </summary>
        public async Task<TemporaryFile> DownloadAsync(string Id, CancellationToken Token = default)
        {
            var newBuilder = ApiClient
                .AuthenticatedBuilder
                .Uri(AbsoluteUri(Endpoint.Replace("{id}", Id.Coalesce())));
            var response = await GetResponseAsync(
                ApiClient.DefaultSender,
                newBuilder,
                Token
            );
            return await response.ReadAsTemporaryFileAsync(Token);
        }
    }
}
