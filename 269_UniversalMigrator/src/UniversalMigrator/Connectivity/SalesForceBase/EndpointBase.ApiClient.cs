/*
 * Runs record operations for one table through an API client. Adds and updates return an id, the
 * "Full" variants read the stored record back by that id, and upserts choose add or update by
 * whether the id is blank. Reads narrow from one id to a list of ids to ListAsync, which appends
 * RequiredFilters to the caller's filters before searching; GetPageAsync does the same for a
 * single page. The "Dynamic" variants return either the full record or an id-only object,
 * depending on whether a debugger is attached.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UniversalMigrator.Connectivity.SalesForceBase.Json;


namespace UniversalMigrator.Connectivity.SalesForceBase
{
    public class EndpointBase<TJson, TApiClient> : EndpointBase<TJson> where TJson : JsonBase, new() where TApiClient : ApiClientBase
    {
        /// <summary>
        /// Every API call goes through this client, so it must be set in the object initializer
        /// when the endpoint is created.
        /// </summary>
        public required TApiClient ApiClient { get; init; }
        public EndpointBase(string TableName) : base(TableName)
        {
        }
        public override async Task<string> UpdateIdAsync<TData>(string Id, TData Data, CancellationToken token = default)
        {
            var updatedId = await ApiClient.UpdateAsync(TableName, Id, Data, token).DefaultAwait();
            // A blank id from the client becomes an exception, so callers such as UpdateFullAsync
            // never read back with an empty id.
            if(updatedId.IsBlank())
                throw new Exception("Update returned a nonsense value. Check API");
            return updatedId;
        }
        public override async Task<TJson> DynamicAsync(Func<CancellationToken, Task<TJson>> FullAsync, Func<CancellationToken, Task<string>> IdAsync, CancellationToken Token = default)
        {
            // With a debugger attached, the record is read back after the write, which costs an
            // extra read. Otherwise only a TJson holding the returned Id is built, and its other
            // members stay as the parameterless constructor sets them.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                return await FullAsync(Token).DefaultAwait();
            }
            else
            {
                var item = new TJson { Id = await IdAsync(Token).DefaultAwait() };
                return item;
            }
        }
        public override Task<TJson> AddDynamicAsync<TData>(TData Data, CancellationToken Token = default)
        {
            return DynamicAsync(T => AddFullAsync(Data, T), T => AddIdAsync(Data, T), Token);
        }

        public override Task<TJson> UpdateDynamicAsync<TData>(string Id, TData Data, CancellationToken Token = default)
        {
            return DynamicAsync(T => UpdateFullAsync(Id, Data, T), T => UpdateIdAsync(Id, Data, T), Token);
        }

        public override Task<TJson> UpsertDynamicAsync<TData>(string Id, TData Data, CancellationToken Token = default)
        {
            return DynamicAsync(T => UpsertFullAsync(Id, Data, T), T => UpsertIdAsync(Id, Data, T), Token);
        }

        public override async Task<TJson> UpsertFullAsync<TData>(string Id, TData Data, CancellationToken Token = default)
        {
            TJson result = default;
            // A blank id means there is no existing record, so it is added. For example, Id ""
            // goes to AddFullAsync, while any non-blank id goes to UpdateFullAsync.
            if (Id.IsBlank())
            {
                result = await AddFullAsync(Data, Token).DefaultAwait();
            }
            else
            {
                result = await UpdateFullAsync(Id, Data, Token).DefaultAwait();
            }
            return result;
        }

        public override async Task<string> UpsertIdAsync<TData>(string Id, TData Data, CancellationToken Token = default)
        {
            string result = default;
            if (Id.IsBlank())
            {
                result = await AddIdAsync(Data, Token).DefaultAwait();
            }
            else
            {
                result = await UpdateIdAsync(Id, Data, Token).DefaultAwait();
            }
            return result;
        }

        public override async Task<TJson> UpdateFullAsync<TData>(string Id, TData Data, CancellationToken Token = default) 
        {
            var resultId = await UpdateIdAsync(Id, Data, Token).DefaultAwait();
            // The record is read by the id the update returned, not by the Id passed in.
            return await GetAsync(resultId, Token: Token).DefaultAwait();
        }
        public override async Task<string> AddIdAsync<TData>(TData Data, CancellationToken Token = default)
        {
            var x = await ApiClient.AddAsync(TableName, Data, Token).DefaultAwait();
            // This gives the same blank-id guard as UpdateIdAsync, so AddFullAsync always reads
            // with a non-blank id.
            if (x.IsBlank())
                throw new Exception("Add returned a nonsense value. Check API");
            return x;
        }
        public override async Task<TJson> AddFullAsync<TData>(TData Data, CancellationToken Token = default) 
        {
            var id = await AddIdAsync(Data, Token).DefaultAwait();
            return await GetAsync(id, Token: Token).DefaultAwait();
        }
        public override async Task<TJson> GetAsync(string Id, bool? Search_All = null, CancellationToken Token = default) 
        {
            var result = await TryGetAsync(Id, Search_All, Token).DefaultAwait();
            // A missing record becomes an exception here, while TryGetAsync returns null instead.
            if (result is null)
                throw new NullReferenceException("No data found for id " + Id + ".");
            return result;
        }
        public override async Task<TJson> TryGetAsync(string Id, bool? Search_All = null, CancellationToken Token = default) 
        {
            // Only the first match is kept, and the rest of the search results are not consumed.
            return await FilterAsync(Id, Search_All, Token).FirstOrDefaultAsync(Token).DefaultAwait();
        }
        public override IAsyncEnumerable<TJson> FilterAsync(string Id, bool? Search_All = null, [EnumeratorCancellation] CancellationToken Token = default)
        {
            IAsyncEnumerable<TJson> result = AsyncEnumerable.Empty<TJson>();
            // A blank id returns an empty sequence without calling the API, so TryGetAsync yields
            // null and GetAsync throws.
            if(Id.IsNotBlank())
            {
                var ids = new []{ Id };
                result = FilterAsync(ids, Search_All, Token);
            }
            return result;
        }
        public override IAsyncEnumerable<TJson> FilterAsync(IEnumerable<string> Ids, bool? Search_All = null, [EnumeratorCancellation] CancellationToken Token = default)
        {
            // All ids go into one Id_In filter, and the caller's Search_All value is passed
            // through unchanged.
            var input = new SearchRequest
            {
                Where = ImmutableCollectionsMarshal.AsImmutableArray(new ISearchRequestFilter[]{ 
                        SearchRequestFilters.Id_In(Ids) 
                    }
                ),
                Search_All = Search_All
            };
            return ListAsync(input, Token);
        }
        public override Task<GetPageResponseJson<TJson>> GetPageAsync(SearchRequest Input, CancellationToken Token = default)
        {
            // The caller's filters are copied first and the required ones are appended after them,
            // so the required filters apply to every page request. Because the request is built
            // with "with", Input itself is left unchanged.
            List<ISearchRequestFilter> filters = new List<ISearchRequestFilter>();
            foreach (var x in Input.Where) {
                filters.Add(x);
            }
            filters.AddRange(RequiredFilters());
            var request = Input with { Where = ImmutableCollectionsMarshal.AsImmutableArray(filters.ToArray()) };
            return ApiClient.GetPageAsync<TJson>(TableName, request, Token);
        }
        public override IAsyncEnumerable<TJson> ListAsync(SearchRequest Input, [EnumeratorCancellation] CancellationToken Token = default)
        {
            List<ISearchRequestFilter> filters = new List<ISearchRequestFilter>();
            foreach (var x in Input.Where) {
                filters.Add(x);
            }
            // This is the same merge as in GetPageAsync, so single-id, id-list and direct searches
            // all carry the required filters.
            filters.AddRange(RequiredFilters());
            var request = Input with { Where = ImmutableCollectionsMarshal.AsImmutableArray(filters.ToArray()) };
            return ApiClient.SearchAsync<TJson>(TableName, request, Token);
        }
        /// <summary>
        /// Derived endpoints override this to narrow every search and page request; by default it
        /// adds no filters.
        /// </summary>
        protected virtual IEnumerable<ISearchRequestFilter> RequiredFilters()
        {
            yield break;
        }
    }
}
