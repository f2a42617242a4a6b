/*
 * Serves as the base for resource endpoints: each holds the ApiClient it belongs to and uses these
 * helpers to send a request through a chosen sender and read the reply as typed JSON. The generic
 * Endpoint<TJson> adds only the type tag that ApiClient.GetEndpoint searches by.
 */
namespace UniversalMigrator.Connectivity.CasePacer
{

    public abstract class Endpoint : DisplayClass
    {
        /// <summary>
        /// Required at creation, so no endpoint exists without its client; ApiClient sets it to
        /// itself for each endpoint it builds.
        /// </summary>
        public required ApiClient ApiClient { get; init; }

        /// <summary>
        /// A plain pass-through: the caller owns the returned response and must dispose it.
        /// </summary>
        protected async System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> AcceptResponseAsync(System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> Sender, System.Net.Http.IHttpRequestMessageBuilder Message, System.Threading.CancellationToken Token)
        {
            return await Sender.SendAsync(Message, Token).DefaultAwait();
        }

        /// <summary>
        /// The response is disposed once reading ends, so the result is fully built from the body
        /// before this returns.
        /// </summary>
        protected async System.Threading.Tasks.Task<T?> AcceptJsonAsync<T>(System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> Sender, System.Net.Http.IHttpRequestMessageBuilder Message, System.Threading.CancellationToken Token)
        {
            using (System.Net.Http.HttpResponseMessage Response = await AcceptResponseAsync(Sender, Message, Token).DefaultAwait())
            {
                return await AcceptJsonAsync<T>(Response, Token).DefaultAwait();
            }
        }

        /// <summary>
        /// A missing resource gives default; any other error status throws instead of its body
        /// being deserialized as T.
        /// </summary>
        protected async System.Threading.Tasks.Task<T?> AcceptJsonAsync<T>(System.Net.Http.HttpResponseMessage Response, System.Threading.CancellationToken Token)
        {
            if (Response.StatusCode == System.Net.HttpStatusCode.NotFound) return default;
            Response.EnsureSuccessStatusCode();
            // The whole body is read as a string and deserialized with ApiClientSerializer's
            // shared settings.
            System.String Json = await Response.Content.ReadAsStringAsync(Token).DefaultAwait();
            return ApiClientSerializer.Instance.Deserialize<T>(Json);
        }

    }

    public abstract class Endpoint<TJson> : Endpoint
    {
    }

}
