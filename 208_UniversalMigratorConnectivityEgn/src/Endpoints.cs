/*
 * Provides the shared request pipeline for API endpoints and the base shapes for get-all and paged
 * endpoints. A request starts from the client's authenticated builder. Its absolute URI is built
 * from the shard host name, the path fragment and the non-blank query pairs. It is sent through
 * the client's default sender, and the body text is deserialized with the shared JSON serializer.
 * Paged endpoints turn a FilterRequest into query parameters. GetQuery wraps them in a
 * ConcurrentPageWalker that turns page number and page size into skip and take filters. Derived
 * classes supply only the path and any post-processing of results.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Egnyte;

namespace UniversalMigrator.Connectivity.Egnyte
{
    public abstract class Endpoint : DisplayClass
    {
        /// <summary>
        /// Supplies the authenticated builder, default sender and shard host for every request this
        /// endpoint makes.
        /// </summary>
        public required ApiClient ApiClient { get; init; }

        protected async Task<T> GetItemAsync<T>(string Fragment, IEnumerable<(string, string)>? Query, CancellationToken Token)
        {
            return (await AcceptJsonAsync<T>(Fragment, Query, Token));
        }

        /// <summary>
        /// The filter is flattened into query pairs by GetUriParameters before the request is
        /// built.
        /// </summary>
        protected async Task<ImmutableArray<T>?> GetResultArrayAsync<T>(string Fragment, FilterRequest Query, CancellationToken Token)
        {
            return (await GetResultArrayAsync<T>(Fragment, Query.GetUriParameters(), Token));
        }

        protected async Task<ImmutableArray<T>?> GetResultArrayAsync<T>(string Fragment, IEnumerable<(string, string)>? Query, CancellationToken Token)
        {
            // Only the Results member of the wrapper is returned. A null wrapper yields null, not
            // an empty array.
            return (await GetResultListAsync<T>(Fragment, Query, Token))
                ?.Results;
        }

        protected Task<ResultJson<T>?> GetResultListAsync<T>(string Fragment, IEnumerable<(string, string)>? Query, CancellationToken Token)
        {
            return AcceptJsonAsync<ResultJson<T>?>(Fragment, Query, Token);
        }

        protected Task<T> AcceptJsonAsync<T>(string Fragment, IEnumerable<(string, string)>? Query, CancellationToken Token)
        {
            // Every JSON request is authenticated and asks for JSON only before its URI is set.
            var httpRequestMessageBuilder = ApiClient
                 .AuthenticatedBuilder
                 .AcceptOnlyJson()
                 .Uri(AbsoluteUri(Fragment, Query));
            return (AcceptJsonAsync<T>(httpRequestMessageBuilder, Token));
        }

        protected async Task<T> AcceptJsonAsync<T>(IHttpRequestMessageBuilder Input, CancellationToken Token)
        {
            T ret = default;
            // The whole body is read as a string before parsing.
            string responseText = await (await GetResponseAsync(ApiClient.DefaultSender, Input, Token))
                .Content
                .ReadAsStringAsync(Token);
            bool succeeded = false;
            Exception ex = null;
            // A deserialization failure is rethrown to the caller. On success, a body that
            // deserializes to null still returns default(T).
            try
            {
                ret = ConfiguredJsonSerializers.Default.Deserialize<T>(responseText);
                succeeded = true;
            }
            catch (Exception innerException)
            {
                innerException.Ignore();
                ex = innerException;
            }
            if (!succeeded && ex != null)
            {
                throw ex;
            }
            return ret;
        }

        protected string AbsoluteUri(string Fragment, IEnumerable<(string, string)>? Query = null)
        {
            var builder = new UriBuilder(
                "https://" + ApiClient.Shard.HostName + Fragment
            );
            // Pairs with a blank name or value are dropped. A repeated name makes ToDictionary
            // throw ArgumentException.
            var keyValues = Query.EmptyIfNull()
                .Where(x => x.Item1.IsNotBlank() && x.Item2.IsNotBlank())
                .ToDictionary(x => x.Item1, x => x.Item2);
            return builder.WithParameter(keyValues).Uri.ToString();
        }

        protected Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Builder, string Uri, CancellationToken Token)
        {
            // This overload forces an HTTP GET to the given URI before sending.
            var newBuilder = Builder.HttpGet().Uri(Uri);
            return (GetResponseAsync(Sender, newBuilder, Token));
        }

        protected async Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Message, CancellationToken Token)
        {
            return (await Sender.SendAsync(Message, Token));
        }
    }

    /// <summary>
    /// A marker base that only ties an endpoint to the JSON type it returns.
    /// </summary>
    public abstract class Endpoint<TJson> : Endpoint
    {
    }

    public abstract class GetAllEndpoint<TJson> : Endpoint<TJson>
    {
        /// <summary>
        /// Derived endpoints fetch the full collection in one call, and null means no result.
        /// </summary>
        protected abstract Task<ImmutableArray<TJson>?> GetAllInternalAsync(CancellationToken Token);

        public Task<ImmutableArray<TJson>?> GetAllAsync(CancellationToken Token = default)
        {
            return GetAllInternalAsync(Token);
        }
    }

    public abstract class PageEndpoint<TJson> : Endpoint<TJson>
    {
        /// <summary>
        /// Ids reach derived classes as strings. The two-parameter subclass formats typed keys into
        /// this form.
        /// </summary>
        protected abstract Task<TJson> GetInternalAsync(string Id, CancellationToken Token);

        protected abstract Task<ImmutableArray<TJson>?> GetPageInternalAsync(FilterRequest Request, CancellationToken Token);

        public virtual Task<TJson> GetAsync(string Id, CancellationToken Token = default)
        {
            return GetInternalAsync(Id, Token);
        }

        public abstract ConcurrentPageWalker<TJson> GetQuery(FilterRequest Request);

        /// <summary>
        /// Used whenever a caller passes no filter; by default that means no filter at all.
        /// </summary>
        protected virtual FilterRequest GetDefaultFilterRequest()
        {
            return FilterRequests.None();
        }

        public Task<ImmutableArray<TJson>?> GetPageAsync(CancellationToken Token = default)
        {
            return GetPageAsync(null, Token);
        }

        public Task<ImmutableArray<TJson>?> GetPageAsync(FilterRequest? Request, CancellationToken Token = default)
        {
            return GetPageInternalAsync(
                Request ?? GetDefaultFilterRequest(),
                Token
            );
        }

        public virtual ConcurrentPageWalker<TJson> GetQuery()
        {
            return GetQuery(GetDefaultFilterRequest());
        }
    }

    public abstract class PageEndpoint<TKey, TJson> : PageEndpoint<TJson>
    {
        public virtual Task<TJson> GetAsync(TKey Id, CancellationToken Token = default)
        {
            return GetInternalAsync($"{Id}", Token);
        }

        /// <summary>
        /// Any Skip in the request becomes a base offset. Any Take is dropped, because the walker's
        /// page size decides how many items each page holds. All other filters are passed on
        /// unchanged.
        /// </summary>
        public override ConcurrentPageWalker<TJson> GetQuery(FilterRequest Request)
        {
            SkipFilterRequest? Skip = Request.List().OfType<SkipFilterRequest>().FirstOrDefault();
            TakeFilterRequest? Take = Request.List().OfType<TakeFilterRequest>().FirstOrDefault();
            List<FilterRequest> Children = Request.List().Where(
                x => x != Skip &&
                x != Take
            ).ToList();

            ConcurrentPageWalker<TKey, TJson> ret = new()
            {
                GetPageAsync = async (GetPageRequest<int> x) =>
                {
                    // For an incoming Skip of 100, page 2 and page size 500, this requests skip
                    // 100 + 2 × 500 = 1100 and take 500. The multiplication is plain int
                    // arithmetic, so large page numbers can overflow.
                    var s = FilterRequests.Skip(
                        (Skip?.Value ?? 0) +
                        x.Page * x.PageSize
                    );
                    var t = FilterRequests.Take(x.PageSize);
                    var allFilters = FilterRequests.Aggregate(
            [
                        s,
                        t,
                        .. Children
                    ]);
                    // Each page is fetched with the combined filter and returned unchanged in
                    // Values, so a null page gives a response with null Values.
                    ImmutableArray<TJson>? page = await GetPageAsync(allFilters, x.Token);
                    var response = new GetPageResponse<TJson>
                    {
                        Values = page,
                    };
                    return response;
                }
            };
            return ret;
        }
    }
}
