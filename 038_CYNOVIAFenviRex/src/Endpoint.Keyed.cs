using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace CYNOVIA.FenviRex {
    /// <summary>
    /// Extends the non-generic <see cref="Endpoint"/> with specific key and JSON return types.
    /// </summary>
    public abstract class Endpoint<TKey, TJson>: Endpoint where TJson : JsonBase<TKey> {
        /// <summary>
        /// Return an <see cref="ApiClient.ApiEndpoint"/> fragment for paged responses.
        /// </summary>
        public virtual string ListFragment => Fragment;

        /// <summary>
        /// Return an <see cref="ApiClient.ApiEndpoint"/> fragment for delete requests.
        /// </summary>
        public virtual string DeleteFragment => Fragment;

        /// <summary>
        /// This shim is needed when the FenviRex returned values are not actually of <typeparamref name="TJson"/>.
        /// Some "root" values (e.g. for user group endpts) are actually returned in a "users" array, and hence need
        /// the shim to extract from <see cref="RawResponseJson.Users"/>
        /// </summary>
        protected virtual ImmutableArray<TJson>? GetRawValues(RawResponseJson? Response) => Response?.ToImmutableArray<TJson>();

        /// <summary>
        /// This shim is needed when the FenviRex returned values are not actually of JSON type: first value.
        /// </summary>
        protected virtual PagingItemJson GetRawPagingItem(RawPagingJson? PagingInfo) => PagingInfo?.FirstOrDefault<TJson>();

        /// <summary>
        /// Return the page size used in all requests made by this class.
        /// </summary>
        protected virtual int GetPageSize() => ApiClientLimits.MaxPageSize;

        /// <summary>
        /// Get the Uri that would search for the given <paramref name="SearchConditions"/>
        /// and return the specified <paramref name="Page"/>
        /// </summary>
        protected virtual string GetPageUri(IEnumerable<SearchCondition> SearchConditions, long? Page = null) {
            // Without an ApiEndpoint the result is an empty string, and the search conditions are
            // never read.
            var Uri = "" as string;

            if (ApiClient.ApiEndpoint is { } ApiEndpoint) {
                var Terms = new List<string>();

                var SearchText = SearchConditions.ToSearchString();
                if (SearchText.IsNotBlank()) {
                    Terms.Add(SearchText!);
                }

                // Page 1 and a null page both leave the term out, so the service falls back to its
                // own first page. For example, Page 3 adds "page=3" and Page 1 adds nothing.
                if (Page is > 1) {
                    Terms.Add($"page={Page}");
                }

                var Size = GetPageSize();
                Terms.Add($"pageSize={Size}");

                Terms.Add("include=all");

                // The fields term is taken from TJson, so every subclass asks only for the fields
                // its own JSON type declares.
                var Fields = IncludeLinksFieldExtractor<TJson>.Instance.FieldString;
                Terms.Add($"fields={Fields}");

                // Term order is search text, page, pageSize, include, fields. Search text that is
                // blank is left out, so the query never starts with a stray "&".
                var Qry = Terms.Join("&");
                Uri = $"{ApiEndpoint}{ListFragment}?{Qry}";
            }

            return Uri;
        }

        /// <summary>
        /// Return a "raw" page response (for <paramref name="Uri"/>). The cancellation
        /// <paramref name="Token"/> can be used to cancel the transaction.
        /// </summary>
        protected async Task<RawResponseJson?> GetRawPageAsync(string Uri, CancellationToken Token) {
            var Msg = ApiClient.DefaultMessage.HttpGet().Uri(Uri);
            return await GetJsonAsync<RawResponseJson>(Msg, Token).DefaultAwait();
        }

        /// <summary>
        /// Unwrap the given <paramref name="Response"/> into real values.
        /// This allows for Responses containing JSON that does not follow the
        /// "standard" FenviRex pattern(s).
        /// </summary>
        protected ImmutableArray<TJson> GetValues(RawResponseJson? Response)
            => GetRawValues(Response) ?? ImmutableArray<TJson>.Empty;

        /// <summary>
        /// Return the given page (<paramref name="Uri"/>) for this endpoint. The cancellation
        /// Token can be used to cancel the transaction.
        /// </summary>
        public async Task<PageJson<TJson>> GetPageAsync(string Uri, CancellationToken Token = default) {
            var Response = await GetRawPageAsync(Uri, Token).DefaultAwait();
            // The paging item and the values are both read from the same response. Either can be
            // null or empty on its own when the response has no Meta or no data.
            var Paging = GetRawPagingItem(Response?.Meta?.Paging);
            // A missing response or missing values give an empty array rather than null.
            var Page = GetValues(Response);

            return new PageJson<TJson> {
                Paging = Paging,
                Data = Page,
                Debug = Response?.Meta?.Debug,
                Errors = Response?.Error
            };
        }

        /// <summary>
        /// Return the page specified by the given <paramref name="SearchConditions"/>,
        /// (and <paramref name="Page"/> number). The cancellation Token
        /// can be used to cancel the transaction.
        /// </summary>
        public Task<PageJson<TJson>> GetPageAsync(IEnumerable<SearchCondition> SearchConditions, long? Page = null, CancellationToken Token = default) {
            var Uri = GetPageUri(SearchConditions, Page);
            return GetPageAsync(Uri, Token);
        }

        /// <summary>
        /// Get a query <see cref="ConcurrentPageWalker{T}"/> for the given <paramref name="SearchConditions"/>.
        /// </summary>
        public async Task<ConcurrentPageWalker<TJson>> GetQueryAsync(params IEnumerable<SearchCondition> SearchConditions) {
            var Conditions = SearchConditions.ToImmutableArray();
            // Page 1 is fetched once here only to learn the page count. The walker asks for it
            // again with the same conditions.
            var Page1 = await GetPageAsync(Conditions).DefaultAwait();
            var PageCount = Page1.Paging?.PageCount ?? 0;

            // Each page number from StartPage through EndPage is fetched on its own, so the walker
            // can run them in parallel. A PageCount of 0 (no paging info on page 1) gives an end
            // before the start.
            return new ConcurrentPageWalker<TKey, TJson> {
                StartPage = 1,
                EndPage = PageCount,
                GetPageAsync = async x => {
                    var Page = await GetPageAsync(Conditions, x.Page, x.Token).DefaultAwait();
                    return new GetPageResponse<TJson> {
                        Values = Page?.Data
                    };
                }
            };
        }

        /// <summary>
        /// Get a query <see cref="LinearCursorWalker{TJson}"/> for the given <paramref name="SearchConditions"/>.
        /// </summary>
        public LinearCursorWalker<TJson> LinearSearchAsync(params IEnumerable<SearchCondition> SearchConditions) {
            var Conditions = SearchConditions.ToImmutableArray();

            var Result = new LinearCursorWalker<TKey, TJson> {
                GetPageAsync = async x => {
                    var CurrentPage = null as PageJson<TJson>;
                    // Only the first call builds a search address from the conditions. Every later
                    // call follows the address handed back as the previous page's next link.
                    if (x.PageIndex == 0) {
                        CurrentPage = await GetPageAsync(Conditions).DefaultAwait();
                    }
                    else {
                        // A blank next link ends the walk: CurrentPage stays null, so both Next
                        // and Values come back null.
                        if (x.Page.IsNotBlank())
                            CurrentPage = await GetPageAsync(x.Page!).DefaultAwait();
                    }

                    var Page = new GetCursorResponse<string, TJson> {
                        //use the API's "prebuilt" 'next' page url:
                        Next = CurrentPage?.Paging?.NextPage,
                        Values = CurrentPage?.Data
                    };

                    return Page;
                }
            };

            return Result;
        }

        /// <summary>
        /// Delete the given IDs
        /// </summary>
        public Task DeleteAsync(params TKey[] Ids)
            => DeleteAsync(Ids.AsEnumerable());

        /// <summary>
        /// Delete the given IDs
        /// </summary>
        public virtual async Task DeleteAsync(IEnumerable<TKey> Ids, CancellationToken Token = default) {
            // Every identifier is formatted with its default ToString and joined by commas into a
            // single path segment, so all the ids go out in one request. For example, ids 4 and 7
            // give ".../4,7".
            var IdList = Ids.Select(x => $"{x}").JoinComma();
            // An empty id list or a missing ApiEndpoint sends no request at all.
            if (ApiClient.ApiEndpoint is { } ApiEndpoint && IdList.IsNotBlank()) {
                var Msg = ApiClient.DefaultMessage
                    .HttpDelete()
                    .Uri($"{ApiEndpoint}{DeleteFragment}/{IdList}")
                    .FenviRexJsonHeader();

                // The parsed response body is discarded; this call is awaited only so the request
                // completes.
                await GetJsonAsync<RawResponseJson>(Msg, Token).DefaultAwait();
            }
        }
    }
}
