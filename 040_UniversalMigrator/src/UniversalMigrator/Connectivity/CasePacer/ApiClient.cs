/*
 * Builds and holds a client for one shard of a web API, exposing one endpoint object per resource,
 * each wired back to this client. Clients come only from the static factories: FromUserAsync logs
 * in with a user name and password, and FromAccessTokenAsync seeds a cookie container from a saved
 * token. Both hand their HttpClient to FromHttpClientAsync, which probes the current-user call
 * before building the client it returns. Endpoints reach the shard, the two senders and the
 * request builders through this client, and GetEndpoint finds them by JSON type.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.CasePacer
{

    public class ApiClient : DisplayClass
    {
        /// <summary>
        /// Supplies the API, web and root hosts used for request URIs, view links and cookie
        /// domains.
        /// </summary>
        public Shard Shard { get; }
        /// <summary>
        /// In a client returned by FromHttpClientAsync this is QuickSender wrapped to retry on HTTP
        /// status errors and on exceptions; in the short-lived probe client it is QuickSender
        /// itself.
        /// </summary>
        internal System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> DefaultSender { get; }
        /// <summary>
        /// Sends straight through the HttpClient with no retry wrapping.
        /// </summary>
        internal System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> QuickSender { get; }
        /// <summary>
        /// Despite the name, it only adds a User-Agent header to the default builder; session state
        /// such as the cookies seeded by FromAccessTokenAsync travels with the HttpClient the
        /// senders wrap.
        /// </summary>
        internal System.Net.Http.IHttpRequestMessageBuilder AuthenticatedBuilder { get; }
        /// <summary>
        /// The plain default builder, with no User-Agent header added.
        /// </summary>
        internal System.Net.Http.IHttpRequestMessageBuilder UnauthenticatedBuilder { get; }
        public AppointmentEndpoint Appointment { get; }

        public AppointmentEventType1Endpoint AppointmentEventType1 { get; }

        public AppointmentEventType2Endpoint AppointmentEventType2 { get; }

        public AppointmentPartyStatusEndpoint AppointmentPartyStatus { get; }

        public AppointmentTypeEndpoint AppointmentType { get; }

        public AppointmentTypeCustomEndpoint AppointmentTypeCustom { get; }

        public CompanyEndpoint Company { get; }

        public CustomFieldTypeEndpoint CustomFieldType { get; }

        public ExpenseEndpoint Expense { get; }

        public ExpenseTypeEndpoint ExpenseType { get; }

        public FirmEndpoint Firm { get; }

        public FirmCustomFieldDefinitionEndpoint FirmCustomFieldDefinition { get; }

        public LawSuitEndpoint LawSuit { get; }

        public LawSuitCustomFieldValueEndpoint LawSuitCustomFieldValue { get; }

        public LawSuitPartyEndpoint LawSuitParty { get; }

        public LawSuitPartyTypeEndpoint LawSuitPartyType { get; }

        public LawSuitPhaseType1Endpoint LawSuitPhaseType1 { get; }

        public LawSuitPhaseType2Endpoint LawSuitPhaseType2 { get; }

        public LawSuitTypeEndpoint LawSuitType { get; }

        public LawSuitTypeCustomFieldAssignmentEndpoint LawSuitTypeCustomFieldAssignment { get; }

        public PartyPostalAddressEndpoint PartyPostalAddress { get; }

        public PartyTypeEndpoint PartyType { get; }

        public PersonEndpoint Person { get; }

        public PostalAddressEndpoint PostalAddress { get; }

        public PostalAddressLocationEndpoint PostalAddressLocation { get; }

        public RecordEndpoint Record { get; }

        public RecordFileEndpoint RecordFile { get; }

        public RecordFolderEndpoint RecordFolder { get; }

        public RecordType1Endpoint RecordType1 { get; }

        public RecordType2Endpoint RecordType2 { get; }

        public UserEndpoint User { get; }

        public ValueAddressEndpoint ValueAddress { get; }

        public ValueAddressLocationEndpoint ValueAddressLocation { get; }

        public ValueAddressTypeEndpoint ValueAddressType { get; }

        /// <summary>
        /// Lookup list for GetEndpoint: only objects placed here are searched, so a new endpoint
        /// property must also be added to this array in the constructor to be found.
        /// </summary>
        protected System.Collections.Immutable.ImmutableArray<Object> Endpoints { get; }
        /// <summary>
        /// Created last in the constructor, after User is assigned, because its keep-alive call
        /// goes through the User endpoint.
        /// </summary>
        private ApiClientKeepAliveService KeepAliveService { get; }

        /// <summary>
        /// Reached only through FromHttpClient. Every endpoint gets ApiClient set to this, which
        /// the required init property on Endpoint demands, and the lookup array is built after all
        /// of them exist.
        /// </summary>
        private ApiClient(Shard Shard, System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> DefaultSender, System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> QuickSender, System.Net.Http.IHttpRequestMessageBuilder AuthenticatedBuilder)
        {
            this.Shard = Shard;
            this.DefaultSender = DefaultSender;
            this.QuickSender = QuickSender;
            this.AuthenticatedBuilder = AuthenticatedBuilder;
            UnauthenticatedBuilder = System.Net.Http.HttpRequestMessageBuilders.Default;
            Appointment = new AppointmentEndpoint() { ApiClient = this };
            AppointmentEventType1 = new AppointmentEventType1Endpoint() { ApiClient = this };
            AppointmentEventType2 = new AppointmentEventType2Endpoint() { ApiClient = this };
            AppointmentPartyStatus = new AppointmentPartyStatusEndpoint() { ApiClient = this };
            AppointmentType = new AppointmentTypeEndpoint() { ApiClient = this };
            AppointmentTypeCustom = new AppointmentTypeCustomEndpoint() { ApiClient = this };
            Company = new CompanyEndpoint() { ApiClient = this };
            CustomFieldType = new CustomFieldTypeEndpoint() { ApiClient = this };
            Expense = new ExpenseEndpoint() { ApiClient = this };
            ExpenseType = new ExpenseTypeEndpoint() { ApiClient = this };
            Firm = new FirmEndpoint() { ApiClient = this };
            FirmCustomFieldDefinition = new FirmCustomFieldDefinitionEndpoint() { ApiClient = this };
            LawSuit = new LawSuitEndpoint() { ApiClient = this };
            LawSuitCustomFieldValue = new LawSuitCustomFieldValueEndpoint() { ApiClient = this };
            LawSuitParty = new LawSuitPartyEndpoint() { ApiClient = this };
            LawSuitPartyType = new LawSuitPartyTypeEndpoint() { ApiClient = this };
            LawSuitPhaseType1 = new LawSuitPhaseType1Endpoint() { ApiClient = this };
            LawSuitPhaseType2 = new LawSuitPhaseType2Endpoint() { ApiClient = this };
            LawSuitType = new LawSuitTypeEndpoint() { ApiClient = this };
            LawSuitTypeCustomFieldAssignment = new LawSuitTypeCustomFieldAssignmentEndpoint() { ApiClient = this };
            PartyPostalAddress = new PartyPostalAddressEndpoint() { ApiClient = this };
            PartyType = new PartyTypeEndpoint() { ApiClient = this };
            Person = new PersonEndpoint() { ApiClient = this };
            PostalAddress = new PostalAddressEndpoint() { ApiClient = this };
            PostalAddressLocation = new PostalAddressLocationEndpoint() { ApiClient = this };
            Record = new RecordEndpoint() { ApiClient = this };
            RecordFile = new RecordFileEndpoint() { ApiClient = this };
            RecordFolder = new RecordFolderEndpoint() { ApiClient = this };
            RecordType1 = new RecordType1Endpoint() { ApiClient = this };
            RecordType2 = new RecordType2Endpoint() { ApiClient = this };
            User = new UserEndpoint() { ApiClient = this };
            ValueAddress = new ValueAddressEndpoint() { ApiClient = this };
            ValueAddressLocation = new ValueAddressLocationEndpoint() { ApiClient = this };
            ValueAddressType = new ValueAddressTypeEndpoint() { ApiClient = this };
            Endpoints = new Object[] { Appointment, AppointmentEventType1, AppointmentEventType2, AppointmentPartyStatus, AppointmentType, AppointmentTypeCustom, Company, CustomFieldType, Firm, FirmCustomFieldDefinition, LawSuit, LawSuitCustomFieldValue, LawSuitParty, LawSuitPartyType, LawSuitPhaseType1, LawSuitPhaseType2, LawSuitType, LawSuitTypeCustomFieldAssignment, PartyPostalAddress, PartyType, Person, PostalAddress, PostalAddressLocation, Record, RecordFile, RecordFolder, RecordType1, RecordType2, User, ValueAddress, ValueAddressLocation, ValueAddressType }.ToImmutableArray();
            KeepAliveService = new ApiClientKeepAliveService(this);
        }

        /// <summary>
        /// Returns the first entry deriving from Endpoint&lt;TJson&gt;; if there is none, the first
        /// implementing IQueryEndpoint&lt;TJson&gt;, then IListAllEndpoint&lt;TJson&gt;; otherwise
        /// null. A base-class match wins even over an earlier entry that only implements a query
        /// interface. Callers must cast the Object result.
        /// </summary>
        public Object? GetEndpoint<TJson>()
        {
            return (Object?)Endpoints.OfType<Endpoint<TJson>>().FirstOrDefault() ?? (Object?)Endpoints.OfType<IQueryEndpoint<TJson>>().FirstOrDefault() ?? Endpoints.OfType<IListAllEndpoint<TJson>>().FirstOrDefault();
        }

        /// <summary>
        /// A null shard or a blank credential returns null with no request. Otherwise it logs in on
        /// a new HttpClient. If the reply carries a user Id, that same HttpClient goes to
        /// FromHttpClientAsync, so what the login left on it carries into the probe and the final
        /// client; a failed login gives null.
        /// </summary>
        public static async System.Threading.Tasks.Task<ApiClient?> FromUserAsync(Shard Shard, System.String UserName, System.String Password, System.Threading.CancellationToken Token = default(System.Threading.CancellationToken))
        {
            ApiClient? ret = default(ApiClient?);
            if (Shard is not null && UserName.IsNotBlank() && Password.IsNotBlank())
            {
                System.Net.Http.HttpClient HttpClient = System.Net.Http.HttpClientFactory.Create();
                var HttpClientResponse = await AuthenticationEndpoint.AuthenticateAsync(Shard, HttpClient, UserName, Password, Token).DefaultAwait();
                if (HttpClientResponse?.Id != null)
                {
                    ret = await FromHttpClientAsync(Shard, HttpClient, Token).DefaultAwait();
                }

            }

            return (ApiClient?)ret;
        }

        /// <summary>
        /// Tests the HttpClient before building on it: a throwaway client calls the current-user
        /// endpoint, and only a reply with an Id leads to the real client. A null shard or
        /// HttpClient, a reply without an Id, or any exception thrown during the probe all end in
        /// null.
        /// </summary>
        public static async System.Threading.Tasks.Task<ApiClient?> FromHttpClientAsync(Shard Shard, System.Net.Http.HttpClient HttpClient, System.Threading.CancellationToken Token = default(System.Threading.CancellationToken))
        {
            ApiClient? ret = default(ApiClient?);
            if (Shard is not null && HttpClient is not null)
            {
                Boolean Success = false;
                System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> QuickSender = System.Net.Http.HttpRequestMessageSenders.SendUsingHttpClient(HttpClient);
                try
                {
                    // Both sender slots take QuickSender, so the probe fails on its first bad
                    // response instead of passing through retry wrappers.
                    ApiClient? APiClient = FromHttpClient(QuickSender, QuickSender, Shard);
                    if (APiClient is not null)
                    {
                        var HttpClientResponse = await APiClient.User.GetCurrentUserAsync(Token).DefaultAwait();
                        if (HttpClientResponse?.Id != null)
                        {
                            Success = true;
                        }

                    }

                }
                catch (System.Exception Ex)
                {
                    ObjectExtensions.Ignore(Ex);
                }

                if (Success == true)
                {
                    // The status-error retry wraps QuickSender and the exception retry wraps that.
                    // A new client is built instead of reusing the probe client so that its
                    // endpoints see the retrying sender.
                    System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> DefaultSender = System.Net.Http.HttpRequestMessageSenderExtensions.RetryOnException<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage>(System.Net.Http.HttpRequestMessageSenderExtensions.RetryOnHttpStatusErrors<System.Net.Http.IHttpRequestMessageBuilder>(QuickSender));
                    ret = FromHttpClient(DefaultSender, QuickSender, Shard);
                }

            }

            return (ApiClient?)ret;
        }

        /// <summary>
        /// A null token or an empty cookie set returns null with no request. Each cookie is marked
        /// Secure and scoped to "app." plus the shard's root host name, so a root host name h gives
        /// domain app.h and the cookies go out only over HTTPS. The handler then backs a new
        /// HttpClient, which goes through the usual probe.
        /// </summary>
        public static async System.Threading.Tasks.Task<ApiClient?> FromAccessTokenAsync(Shard Shard, ApiClientToken ApiToken, System.Threading.CancellationToken Token = default(System.Threading.CancellationToken))
        {
            ApiClient? ret = default(ApiClient?);
            if (Shard is not null)
            {
                System.Collections.Immutable.ImmutableDictionary<System.String, System.String>? Cookies = ApiToken?.Cookies;
                if (Cookies is not null && Cookies.Any() == true)
                {
                    System.Net.CookieContainer CookieContainer = new System.Net.CookieContainer();
                    foreach ((System.String Key, System.String Value) in Cookies)
                    {
                        CookieContainer.Add(new System.Net.Cookie() { Domain = $"app.{Shard.RootHost.HostName}", Secure = true, Name = Key, Value = Value });
                    }

                    System.Net.Http.SocketsHttpHandler Handler = System.Net.Http.HttpClientHandlers.Create();
                    Handler.CookieContainer = CookieContainer;
                    System.Net.Http.HttpClient HttpClient = System.Net.Http.HttpClientFactory.Create(Handler);
                    ret = await FromHttpClientAsync(Shard, HttpClient, Token).DefaultAwait();
                }

            }

            return (ApiClient?)ret;
        }

        /// <summary>
        /// Returns null for a null shard; otherwise builds the User-Agent builder stored as
        /// AuthenticatedBuilder.
        /// </summary>
        private static ApiClient? FromHttpClient(System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> DefaultSender, System.Net.Http.IHttpRequestMessageSender<System.Net.Http.IHttpRequestMessageBuilder, System.Net.Http.HttpResponseMessage> QuickSender, Shard Shard)
        {
            ApiClient? ret = default(ApiClient?);
            if (Shard is not null)
            {
                System.Net.Http.IHttpRequestMessageBuilder AuthenticatedBuilder = System.Net.Http.HttpRequestMessageBuilders.Default.UserAgent();
                ret = new ApiClient(Shard, DefaultSender, QuickSender, AuthenticatedBuilder);
            }

            return (ApiClient?)ret;
        }

        /// <summary>
        /// A PartyJsonBase gives an absolute page URI on the web host keyed by its Id; for example,
        /// Id 42 gives /Party/DisplayPartyDetail.aspx?Reference=.P42. Null or any other input gives
        /// the personal-info path as written, unqualified by a host.
        /// </summary>
        public System.String GetViewUri(Object? Input)
        {
            return (Input as PartyJsonBase) switch
            {
                not null and PartyJsonBase Typed => Shard.WebHost.AbsoluteUri($"/Party/DisplayPartyDetail.aspx?Reference=.P{Typed.Id}"),
                _ => "/Myself/PersonalInfo.aspx",
            };
        }

    }

}
