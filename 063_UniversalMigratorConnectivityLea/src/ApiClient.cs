/*
 * Logs in to a Leap shard by replaying a browser-style login, takes the bearer token from the
 * fragment of the URI the login ends at, and then wraps Leap REST endpoints as typed async calls.
 * Every request is built by CreateMessageRelative or CreateMessageAbsolute as a GET with bearer
 * authorization and a JSON Accept header, then sent through DefaultClient. AuthenticateAsync
 * checks a new token through a sender without retries, and only then returns a client that uses
 * the retrying sender. Most list calls deserialize with CustomJsonSerializers.Default and sort
 * case-insensitively. Matters_Discover finds matters by repeated prefix searches that are refined
 * only while they return full result pages.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Web;

namespace UniversalMigrator.Connectivity.Leap
{
    public class ApiClient : DisplayClass
    {
        public Shard Shard { get; }

        /// <summary>
        /// Returns the first user that Users_List yields, or null when the list is empty.
        /// </summary>
        public async Task<UserJson> CurrentUser_GetAsync()
        {
            return (await Users_List()).FirstOrDefault();
        }

        /// <summary>
        /// Tries each shard in Shards.All order. Because ??= skips its right side once Ret is set,
        /// no shard after the first successful one is contacted. The result is null when every
        /// shard fails.
        /// </summary>
        public static async Task<ApiClient> AuthenticateAsync(string UserName, string Password)
        {
            ApiClient Ret = null;
            foreach (var item in Shards.All)
            {
                Ret ??= await AuthenticateAsync(UserName, Password, item);
            }
            return Ret;
        }

        /// <summary>
        /// Returns null when Shard is null, when either credential is blank, when no access token
        /// is found, or when the token cannot fetch firm details.
        /// </summary>
        public static async Task<ApiClient> AuthenticateAsync(string UserName, string Password, Shard Shard)
        {
            ApiClient ret = null;
            if (Shard != null)
            {
                if (UserName.IsNotBlank() && Password.IsNotBlank())
                {
                    // This one client carries all the login steps. The two GET responses are never
                    // read; only the response to the POST below is examined.
                    var Client = HttpClientFactory.Create();
                    var ClientID = Shard.ClientId;
                    var Response1 = await Client.GetAsync($"https://{Shard.AppHostName}/api/");
                    // A fresh random state value is sent with each login attempt.
                    var StateId = Guid.NewGuid();

                    var Response2 = await Client.GetAsync($"https://{Shard.AuthHostName}/login?service=login&state={StateId}&origin=https%3A%2F%2F{Shard.AppHostName}%3Fclient_id%3D{ClientID}");

                    string Bearer = null;
                    // A null ClientID is sent as an empty service field rather than leaving the
                    // field out.
                    HttpRequestMessage Request = new HttpRequestMessage()
                    {
                        Method = HttpMethod.Post,
                        RequestUri = new Uri($"https://{Shard.AuthHostName}/login?openid.realm=leap"),
                        Content = new FormUrlEncodedContent(new Dictionary<string, string> {
                                {"username",UserName },
                                {"password",Password },
                                {"openid.return_to",string.Empty },
                                {"service",ClientID ?? string.Empty}
                        }),
                    };

                    var Response = await Client.SendAsync(Request);
                    // After redirects, the response's RequestMessage holds the last URI requested,
                    // and the token is looked for in its fragment.
                    var FinalUri = Response.RequestMessage?.RequestUri;
                    if (FinalUri?.Fragment is string Fragment)
                    {
                        // ParseQueryString strips a leading '?' but not '#'. For the fragment
                        // "#access_token=abc&token_type=x", the first key is "#access_token",
                        // which is why the keys are matched with Contains rather than equality.
                        if (System.Web.HttpUtility.ParseQueryString(Fragment) is NameValueCollection QueryString)
                        {
                            // Takes the first value of the first key containing "access_token".
                            // For the example above, Bearer becomes "abc".
                            Bearer = QueryString.AllKeys
                                .Where(x => x.AsText().Contains("access_token"))
                                .SelectMany(x => QueryString.GetValues(x).EmptyIfNull(), (x, y) => y)
                                .FirstOrDefault();
                        }
                    }
                    if (Bearer != null)
                    {
                        // The token is checked with the fail-fast sender, so a rejected token
                        // fails at once instead of being retried. Any non-null firm details count
                        // as success, and Firm_Details returns null on a non-success status.
                        var TempClient = new ApiClient(Shard, Bearer, MesssageSender_FailFast());
                        if (await TempClient.Firm_Details() is FirmDetailsJson FirmDetail)
                        {
                            ret = new ApiClient(Shard, Bearer);
                        }
                    }

                }
            }
            return ret;
        }

        public string AccessToken { get; }

        /// <summary>
        /// Sends every API request. It is the retrying sender unless one is passed to the
        /// constructor.
        /// </summary>
        private IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultClient { get; set; }

        /// <summary>
        /// Passing no sender gives the retrying default. AuthenticateAsync passes the fail-fast
        /// sender only for its check call.
        /// </summary>
        public ApiClient(Shard Shard, string AccessToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultClient = null)
        {
            this.Shard = Shard;
            this.AccessToken = AccessToken;
            this.DefaultClient = DefaultClient ?? MesssageSender_Default();
        }

        /// <summary>
        /// Path is appended to the shard's /api/ base as it stands, so callers must escape any
        /// values they put into it.
        /// </summary>
        private IHttpRequestMessageBuilder CreateMessageRelative(string Path)
        {
            return CreateMessageAbsolute($"https://{Shard.AppHostName}/api/"+Path);
        }
            
        /// <summary>
        /// Every request starts as a GET. Callers that need another method switch it afterwards, as
        /// Matters_Search does with HttpPost.
        /// </summary>
        private IHttpRequestMessageBuilder CreateMessageAbsolute(string Path)
        {
            return HttpRequestMessageBuilders.Default
                .HttpMethod(HttpMethod.Get).Uri(Path).BearerAuthorization(AccessToken).AcceptJson();
        }

        /// <summary>
        /// Cookies are off, so requests are authorized only by the bearer header. Failed statuses
        /// and thrown exceptions are both retried.
        /// </summary>
        private static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> MesssageSender_Default()
        {
            var client = HttpClientFactory.Create(new SocketsHttpHandler { UseCookies = false });
            return HttpRequestMessageSenders.SendUsingHttpClient(client)
                            .RetryOnHttpStatusErrors()
                            .RetryOnException();
        }

        /// <summary>
        /// Same transport as the default sender, but with no retry layer.
        /// </summary>
        private static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> MesssageSender_FailFast()
        {
            var client = HttpClientFactory.Create(new SocketsHttpHandler { UseCookies = false });
            return HttpRequestMessageSenders.SendUsingHttpClient(client);
        }

        /// <summary>
        /// Downloads the document's latest version, named by DocumentVersionName.
        /// </summary>
        public Task<TemporaryFile> DocumentVersion_Download(DocumentJson Document)
            => DocumentVersion_Download(DocumentVersionName(Document));
        private async Task<TemporaryFile> DocumentVersion_Download(string DocumentName)
        {
            // The access token is sent both in the Authorization header and inside the download
            // path.
            var Response = await DefaultClient.SendAsync(CreateMessageRelative(Constants.Document_DownloadApi + DocumentName + Constants.Document_DownloadApiToken + this.AccessToken));
            return await Response.ReadSuccessAsTemporaryFileAsync();
        }

        /// <summary>
        /// A LatestVersion of "abc" and an Ext of "pdf" give "abc.pdf".
        /// </summary>
        private string DocumentVersionName(DocumentJson Document)
        {
            return Document.LatestVersion + $".{Document.Ext}";
        }

        /// <summary>
        /// Sorted case-insensitively by DocName. Documents with a null name sort first.
        /// </summary>
        public async Task<ImmutableArray<DocumentJson>> Documents_List(string MatterID)
        {
            var Response = await DefaultClient.SendAsync(CreateMessageRelative(Constants.Document_ListApi_Template1 + MatterID + Constants.Document_ListApi_Template2));
            var ResponseContent = await Response.Content.ReadAsStringAsync();
            return CustomJsonSerializers.Default.Deserialize<ImmutableArray<DocumentJson>>(ResponseContent)
                .OrderBy(x => x.DocName?.ToLowerInvariant())
                .ToImmutableArray();
        }

        /// <summary>
        /// A null deserialization result becomes an empty array.
        /// </summary>
        public async Task<ImmutableArray<TableJson>> Tables_List()
        {
            var ret = ImmutableArray<TableJson>.Empty;
            var response = await DefaultClient.SendAsync(CreateMessageRelative(Constants.Table_ListApi));
            var responseContent = await response.Content.ReadAsStringAsync();

            var number = CustomJsonSerializers.Default.Deserialize<ImmutableArray<TableJson>?>(responseContent) 
                ?? ImmutableArray<TableJson>.Empty;

            ret = number;
            return ret;
        }

        /// <summary>
        /// The status code is not checked. The deserialized body is returned as is, and is null
        /// when nothing deserializes.
        /// </summary>
        public async Task<MatterDetailJson> Matters_Detail(string MatterId)
        {
            MatterDetailJson Ret = null;
            var Response = await DefaultClient.SendAsync(CreateMessageRelative(Constants.Matters_Api1 + MatterId + Constants.Matters_ApiDetail2));
            var ResponseContent = await Response.Content.ReadAsStringAsync();
            var JsonResponse = CustomJsonSerializers.Default.Deserialize<MatterDetailJson>(ResponseContent);
            if (JsonResponse is not null)
            {
                Ret = JsonResponse;
            }
            return Ret;
        }

        /// <summary>
        /// Same shape as Matters_Detail, against the core endpoint under the same matter path.
        /// </summary>
        public async Task<MatterCoreJson> Matters_Core(string MatterId)
        {
            MatterCoreJson Ret = null;
            var Response = await DefaultClient.SendAsync(CreateMessageRelative(Constants.Matters_Api1 + MatterId + Constants.Matters_ApiCore2));
            var ResponseContent = await Response.Content.ReadAsStringAsync();
            var JsonResponse = CustomJsonSerializers.Default.Deserialize<MatterCoreJson>(ResponseContent);
            if (JsonResponse is not null)
            {
                Ret = JsonResponse;
            }
            return Ret;
        }

        /// <summary>
        /// Data is sorted by lowercased FileNumber. AsImmutableArray wraps the freshly built array
        /// without copying it.
        /// </summary>
        public async Task<ImmutableArray<MatterJson>> Matters_Active_List()
        {
            ImmutableArray<MatterJson> Ret = ImmutableArray<MatterJson>.Empty;
            var Response = await DefaultClient.SendAsync(CreateMessageRelative(Constants.Matters_ActiveListApi));
            var ResponseContent = await Response.Content.ReadAsStringAsync();
            var JsonResponse = CustomJsonSerializers.Default.Deserialize<LeapApiResponse<MatterJson>>(ResponseContent);
            if (JsonResponse is not null)
            {
                Ret = ImmutableCollectionsMarshal.AsImmutableArray(JsonResponse.Data.OrderBy(x => x.FileNumber.ToLowerInvariant()).ToArray());
            }
            return Ret;
        }

        /// <summary>
        /// Starts discovery from the alphanumeric search set with 32-way concurrency. If firm
        /// details cannot be fetched, the firm id is empty and nothing is yielded.
        /// </summary>
        public async IAsyncEnumerable<MatterSearchJson> Matters_Discover()
        {
            ConcurrentSearchEnumerable<string> Enumerator = ConcurrentSearchEnumerables.AlphaNumeric;
            var FirmId = (await Firm_Details())?.Id ?? string.Empty;
            await foreach (var item in Matters_Discover(Enumerator, FirmId, true))
            {
                yield return item;
            }
        }

        /// <summary>
        /// Runs in rounds. Each round expands every pending search set and searches the firm id
        /// together with the matter number formed by joining the term's Path, so ["A","B"] becomes
        /// "AB". Each matter is yielded once, the first time its MatterId is seen. A term that
        /// returns at least Limit results is queued and expanded in the next round. Discovery ends
        /// when a round queues nothing.
        /// </summary>
        private async IAsyncEnumerable<MatterSearchJson> Matters_Discover(ConcurrentSearchEnumerable<string> Enumerator, string FirmId, bool Parallel = false)
        {
            if (FirmId.IsNotBlank())
            {
                var Limit = 1000;
                var KnownLocations = new HashSet<string>();
                // The thread count is passed to ConvertAsync as a factory, which caps the number
                // of searches running at once.
                var Threads = Parallel ? 32 : 1;
                var SearchSets = new List<ConcurrentSearchEnumerable<string>> { Enumerator };
                while (SearchSets.Any())
                {
                    var NextSearchSets = new List<ConcurrentSearchEnumerable<string>>();
                    await foreach (var Search in SearchSets.SelectMany(x => x.Expand()).ToAsyncEnumerable().ConvertAsync(async x =>
                    {
                        var MatterList = await Matters_Search(
                            SearchTerms.FirmId with { TermValue = FirmId },
                            SearchTerms.MatterNumber with { TermValue = x.Path.Join("") })
                        ;
                        return new { Term = x, Results = MatterList };
                    }, () => Threads))
                    {
                        // A search whose results are null adds no matters and queues no further
                        // search.
                        if (Search.Results is ImmutableList<MatterSearchJson> MatterList)
                        {
                            foreach (var item in MatterList)
                            {
                                if (KnownLocations.Add(item.MatterId))
                                {
                                    yield return item;
                                }
                            }
                            // A full page of 1000 or more is treated as possibly incomplete, so
                            // this term is refined further.
                            if (MatterList.Count >= Limit) NextSearchSets.Add(Search.Term);
                        }
                    }
                    SearchSets = NextSearchSets;
                }
            }
        }

        /// <summary>
        /// Convenience overload that passes the params array to the enumerable overload.
        /// </summary>
        public Task<ImmutableList<MatterSearchJson>> Matters_Search(params SearchTermJson[] Query)
            => Matters_Search(Query.AsEnumerable());

        /// <summary>
        /// Sends the terms as a JSON body by POST. A null deserialization result becomes an empty
        /// list.
        /// </summary>
        public async Task<ImmutableList<MatterSearchJson>> Matters_Search(IEnumerable<SearchTermJson> Query)
        {
            var requestBody = new SearchRequestJson()
            {
                SearchTerms = Query.ToImmutableArray()
            };
            ImmutableList<MatterSearchJson> ret = ImmutableList<MatterSearchJson>.Empty;
            var response = await DefaultClient.SendAsync(CreateMessageRelative(Constants.Matters_SearchApi).HttpPost().JsonContent(requestBody, CustomJsonSerializers.Default));
            var responseContent = await response.Content.ReadAsStringAsync();
            var number = CustomJsonSerializers.Default.Deserialize<ImmutableList<MatterSearchJson>>(responseContent) ?? ImmutableList<MatterSearchJson>.Empty;
            if (number != null)
            {
                ret = number;
            }
            return ret;
        }

        /// <summary>
        /// Query is URI-escaped and ArchiveOnly is written with bool formatting. Query "a b" with
        /// the default gives "a%20b&amp;only_flagged_matters_closed=False". A null result becomes
        /// empty.
        /// </summary>
        public async Task<ImmutableArray<MatterSearchJson>> Matters_Search(string Query, bool ArchiveOnly = false)
        {
            var ret = ImmutableArray<MatterSearchJson>.Empty;
            var query = CreateMessageRelative($"{Constants.Matters_InstantSearchApi}{Uri.EscapeDataString(Query)}&only_flagged_matters_closed={ArchiveOnly}");
            var response = await DefaultClient.SendAsync(query);
            var responseContent = await response.Content.ReadAsStringAsync();
            var number = CustomJsonSerializers.Default.Deserialize<ImmutableArray<MatterSearchJson>?>(responseContent) ?? ImmutableArray<MatterSearchJson>.Empty;
            ret = number;
            return ret;
        }

        /// <summary>
        /// Data is sorted by lowercased Name and wrapped without copying.
        /// </summary>
        public async Task<ImmutableArray<PracticeAreaJson>> PracticeAreas_List()
        {
            ImmutableArray<PracticeAreaJson> Ret = ImmutableArray<PracticeAreaJson>.Empty;
            var Response = await DefaultClient.SendAsync(CreateMessageRelative(Constants.PracticeAreas_ApiList));
            var ResponseContent = await Response.Content.ReadAsStringAsync();
            var JsonResponse = CustomJsonSerializers.Default.Deserialize<LeapApiResponse<PracticeAreaJson>>(ResponseContent);
            if (JsonResponse is not null)
            {
                Ret = ImmutableCollectionsMarshal.AsImmutableArray(JsonResponse.Data.OrderBy(x => x.Name.ToLowerInvariant()).ToArray());
            }
            return Ret;
        }

        /// <summary>
        /// Keyed by CardId. ToImmutableDictionary throws if two cards share an id.
        /// </summary>
        public async Task<ImmutableDictionary<string, CardJson>> Cards_List()
        {
            ImmutableDictionary<string, CardJson> Ret = ImmutableDictionary<string, CardJson>.Empty;
            var Response = await DefaultClient.SendAsync(CreateMessageRelative(Constants.Document_ListCardsApi));
            var ResponseContent = await Response.Content.ReadAsStringAsync();
            var JsonResponse = CustomJsonSerializers.Default.Deserialize<LeapApiResponse<CardJson>>(ResponseContent);
            if (JsonResponse is not null)
            {
                Ret = JsonResponse.Data.ToImmutableDictionary(x => x.CardId);
            }
            return Ret;
        }

        /// <summary>
        /// Keyed by PersonId. Duplicate ids throw in the same way as in Cards_List.
        /// </summary>
        public async Task<ImmutableDictionary<string, PersonJson>> Person_List()
        {
            ImmutableDictionary<string, PersonJson> Ret = ImmutableDictionary<string, PersonJson>.Empty;
            var Response = await DefaultClient.SendAsync(CreateMessageRelative(Constants.Persons_ListApi));
            var ResponseContent = await Response.Content.ReadAsStringAsync();
            var JsonResponse = CustomJsonSerializers.Default.Deserialize<LeapApiResponse<PersonJson>>(ResponseContent);
            if (JsonResponse is not null)
            {
                Ret = JsonResponse.Data.ToImmutableDictionary(x => x.PersonId);
            }
            return Ret;
        }

        /// <summary>
        /// Firm_Details is the only method here that checks IsSuccessStatusCode, and it returns
        /// null on failure. AuthenticateAsync and Matters_Discover depend on that null.
        /// </summary>
        public async Task<FirmDetailsJson> Firm_Details()
        {
            FirmDetailsJson Ret = null;
            var ResponseMessage = CreateMessageRelative(Constants.Firm_DetailsApi);
            var Response = await DefaultClient.SendAsync(ResponseMessage);
            var ResponseContent = await Response.Content.ReadAsStringAsync();
            if (Response.IsSuccessStatusCode)
            {
                FirmDetailsJson JsonResponse = CustomJsonSerializers.Default.Deserialize<FirmDetailsJson>(ResponseContent);
                Ret = JsonResponse;
            }
            return Ret;
        }

        /// <summary>
        /// A blank id returns null without making any request.
        /// </summary>
        public async Task<PersonDetailsJson> Person_Details(string PersonId)
        {
            PersonDetailsJson ret = null;
            if (PersonId.IsNotBlank())
            {
                var Response = await DefaultClient.SendAsync(CreateMessageRelative(Constants.Persons_Api1 + PersonId + Constants.Persons_Api2));
                var ResponseContent = await Response.Content.ReadAsStringAsync();
                ret = CustomJsonSerializers.Default.Deserialize<PersonDetailsJson>(ResponseContent);
            }
            return ret;
        }

        /// <summary>
        /// A blank id returns null without making any request.
        /// </summary>
        public async Task<CardDetailsJson> Cards_Details(string CardId)
        {
            CardDetailsJson ret = null;
            if (CardId.IsNotBlank())
            {
                var Response = await DefaultClient.SendAsync(CreateMessageRelative(Constants.Cards_Template1 + CardId + Constants.Cards_Template2));
                var ResponseContent = await Response.Content.ReadAsStringAsync();
                ret = CustomJsonSerializers.Default.Deserialize<CardDetailsJson>(ResponseContent);
            }
            return ret;
        }

        /// <summary>
        /// Uses the same matter path prefix as Documents_List with the folder suffix, and sorts by
        /// lowercased FolderName.
        /// </summary>
        public async Task<ImmutableArray<FolderJson>> Folders_List(string MatterId)
        {
            var Response = await DefaultClient.SendAsync(CreateMessageRelative(Constants.Document_ListApi_Template1 + MatterId + Constants.Document_ListFolderApi_Template2));
            var ResponseContent = await Response.Content.ReadAsStringAsync();
            return ImmutableCollectionsMarshal.AsImmutableArray(CustomJsonSerializers.Default.Deserialize<ImmutableArray<FolderJson>>(ResponseContent)
                .OrderBy(x => x.FolderName.ToLowerInvariant())
                .ToArray());
        }

        /// <summary>
        /// Unlike the other calls, this one uses a full URI from the constant rather than a path
        /// under the shard's API base.
        /// </summary>
        public async Task<ImmutableArray<UserJson>> Users_List()
        {
            var Response = await DefaultClient.SendAsync(CreateMessageAbsolute(Constants.PublicFolder_ListApi));
            var ResponseContent = await Response.Content.ReadAsStringAsync();
            return CustomJsonSerializers.Default.Deserialize<ImmutableArray<UserJson>>(ResponseContent);
        }

        /// <summary>
        /// Reads the activities under the given matter's path. The result is returned without
        /// sorting or a null check.
        /// </summary>
        public async Task<ImmutableArray<ActivityJson>> ListActivitiesAsync(string MatterID)
        {
            var response = await this.DefaultClient.SendAsync(CreateMessageRelative(Constants.Matters_Api1 + MatterID + Constants.ActivityApi));

            string responseContent = await response.Content.ReadAsStringAsync();

            var number = CustomJsonSerializers.Default.Deserialize<ImmutableArray<ActivityJson>>(responseContent);

            return number;
        }
    }
}
