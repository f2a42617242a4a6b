/*
 * Base class for API endpoints. It builds GET requests against the owning client's shard host and
 * sends them through the client's shared sender. The response is then read as a temporary file, a
 * string, parsed HTML or deserialized JSON. The string, HTML and JSON readers all go through
 * GetResponseAsync, while GetFileAsync sends directly and reads through a success-only file
 * reader.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Resources;

namespace UniversalMigrator.Connectivity.EBillity
{
    public class Endpoint : DisplayClass
    {
        public required ApiClient ApiClient { get; init; }

        /// <summary>
        /// The relative path is appended right after a string-table prefix and the shard host name,
        /// so it needs a leading slash, as in "/HRD/Export".
        /// </summary>
        protected String AbsoluteUri(String Uri)
        {
            return StringTable.GetString20() + ApiClient.Shard.HostName + Uri;
        }

        /// <summary>
        /// Every request starts as a GET with the default user agent; callers may switch the method
        /// afterwards, as ExportEndpoint does with HttpPost.
        /// </summary>
        protected IHttpRequestMessageBuilder GetUri(String RelativeUri)
        {
            return ApiClient.HttpRequestBuilder.HttpGet().Uri(AbsoluteUri(RelativeUri)).UserAgent(UserAgents.Default);
        }

        protected async Task<System.IO.TemporaryFile> GetFileAsync(IHttpRequestMessageBuilder Input, CancellationToken Token)
        {
            return await(await this.ApiClient.HttpClient.SendAsync(Input, Token)).ReadSuccessAsTemporaryFileAsync(Token);
        }

        protected async Task<HtmlAgilityPack.HtmlDocument> GetHtmlAsync(IHttpRequestMessageBuilder Input, CancellationToken Token)
        {
            var Data    = await GetStringAsync(Input, Token);
            var Ret     = new HtmlAgilityPack.HtmlDocument();

            Ret.LoadHtml(Data);

            return(Ret);
        }

        /// <summary>
        /// The body is read without any status check, so an error page comes back as ordinary text.
        /// </summary>
        protected async Task<String> GetStringAsync(IHttpRequestMessageBuilder Input, CancellationToken Token)
        {
            return await(await this.GetResponseAsync(Input, Token)).Content.ReadAsStringAsync(Token);
        }

        protected async Task<TJson> GetJsonAsync<TJson>(IHttpRequestMessageBuilder Input, CancellationToken Token)
        {
            var Data    = await GetStringAsync(Input, Token);
            
            return(ConfiguredJsonSerializers.Default.Deserialize<TJson>(Data));
        }

        protected async Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageBuilder Input, CancellationToken Token)
        {
            var Response = await this.ApiClient.HttpClient.SendAsync(Input, Token);

            return(Response);
        }
    }
}
