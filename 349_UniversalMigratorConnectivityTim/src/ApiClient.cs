using System.Collections.Immutable;
using System.Net;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.TimeSolv
{
    /// <summary>
    /// api client
    /// </summary>
    public class ApiClient : DisplayClass
    {
        /// <summary>
        /// shard
        /// </summary>
        public Shard Shard
        {
            get;
        }

        /// <summary>
        /// access token
        /// </summary>
        public string AccessToken
        {
            get;
        }

        /// <summary>
        /// default builder
        /// </summary>
        public IHttpRequestMessageBuilder DefaultBuilder
        {
            get;
        }

        /// <summary>
        /// default sender
        /// </summary>
        protected IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender
        {
            get;
        }

        /// <summary>
        /// abbreviations
        /// </summary>
        public AbbreviationEndpoint Abbreviations
        {
            get;
        }

        /// <summary>
        /// calendar entries
        /// </summary>
        public CalendarEntryEndpoint CalendarEntries
        {
            get;
        }

        /// <summary>
        /// client category 1s
        /// </summary>
        public ClientCategory1Endpoint ClientCategory1s
        {
            get;
        }

        /// <summary>
        /// client category 2s
        /// </summary>
        public ClientCategory2Endpoint ClientCategory2s
        {
            get;
        }

        /// <summary>
        /// clients
        /// </summary>
        public ClientEndpoint Clients
        {
            get;
        }

        /// <summary>
        /// contacts
        /// </summary>
        public ContactEndpoint Contacts
        {
            get;
        }

        /// <summary>
        /// contact associations
        /// </summary>
        public ContactAssociationEndpoint ContactAssociations
        {
            get;
        }

        /// <summary>
        /// expense codes
        /// </summary>
        public ExpenseCodeEndpoint ExpenseCodes
        {
            get;
        }

        /// <summary>
        /// expense activities
        /// </summary>
        public ExpenseActivityEndpoint ExpenseActivities
        {
            get;
        }

        /// <summary>
        /// invoices
        /// </summary>
        public InvoiceEndpoint Invoices
        {
            get;
        }

        /// <summary>
        /// ledger entries
        /// </summary>
        public LedgerEntryEndpoint LedgerEntries
        {
            get;
        }

        /// <summary>
        /// payments
        /// </summary>
        public PaymentEndpoint Payments
        {
            get;
        }

        /// <summary>
        /// projects
        /// </summary>
        public ProjectEndpoint Projects
        {
            get;
        }

        /// <summary>
        /// project assignments
        /// </summary>
        public ProjectAssignmentEndpoint ProjectAssignments
        {
            get;
        }

        /// <summary>
        /// task code 1s
        /// </summary>
        public TaskCode1Endpoint TaskCode1s
        {
            get;
        }

        /// <summary>
        /// task code 2s
        /// </summary>
        public TaskCode2Endpoint TaskCode2s
        {
            get;
        }

        /// <summary>
        /// task entry assignments
        /// </summary>
        public TaskEntryAssignmentEndpoint TaskEntryAssignments
        {
            get;
        }

        /// <summary>
        /// task entries
        /// </summary>
        public TaskEntryEndpoint TaskEntries
        {
            get;
        }

        /// <summary>
        /// time activities
        /// </summary>
        public TimeActivityEndpoint TimeActivities
        {
            get;
        }

        /// <summary>
        /// trust accounts
        /// </summary>
        public TrustAccountEndpoint TrustAccounts
        {
            get;
        }

        /// <summary>
        /// trust bank accounts
        /// </summary>
        public TrustBankAccountEndpoint TrustBankAccounts
        {
            get;
        }

        /// <summary>
        /// trust transactions
        /// </summary>
        public TrustTransactionEndpoint TrustTransactions
        {
            get;
        }

        /// <summary>
        /// users
        /// </summary>
        public UserEndpoint Users
        {
            get;
        }

        /// <summary>
        /// endpoints
        /// </summary>
        private ImmutableArray<object> Endpoints
        {
            get;
        }

        /// <summary>
        /// api client
        /// </summary>
        /// <param name="Shard">shard</param>
        /// <param name="AccessToken">access token</param>
        public ApiClient(Shard Shard, string AccessToken)
        {
            // The shard and token are stored as given and never refreshed. A client whose token
            // has expired has to be replaced by a new one.
            this.Shard = Shard;
            this.AccessToken = AccessToken;

            // One sender is shared by every endpoint. It retries on HTTP status errors, so the
            // endpoint calls go through this retry policy.
            DefaultSender = HttpRequestMessageSenders
                .SendUsingHttpClient(HttpClientFactory.Create())
                .RetryOnHttpStatusErrors();

            // The default builder carries the bearer token and a JSON accept header; endpoints
            // that start from it inherit both.
            DefaultBuilder = new HttpRequestMessageBuilder()
                .BearerAuthorization(AccessToken)
                .AcceptJson();

            // Each endpoint gets a back reference to this client so it can reach the shared
            // builder and sender.
            Abbreviations = new() { ApiClient = this };
            CalendarEntries = new() { ApiClient = this };
            ClientCategory1s = new() { ApiClient = this };
            ClientCategory2s = new() { ApiClient = this };
            Clients = new() { ApiClient = this };
            Contacts = new() { ApiClient = this };
            ContactAssociations = new() { ApiClient = this };
            ExpenseCodes = new() { ApiClient = this };
            ExpenseActivities = new() { ApiClient = this };
            Invoices = new() { ApiClient = this };
            LedgerEntries = new() { ApiClient = this };
            Payments = new() { ApiClient = this };
            Projects = new() { ApiClient = this };
            ProjectAssignments = new() { ApiClient = this };
            TaskCode1s = new() { ApiClient = this };
            TaskCode2s = new() { ApiClient = this };
            TaskEntryAssignments = new() { ApiClient = this };
            TaskEntries = new() { ApiClient = this };
            TimeActivities = new() { ApiClient = this };
            TrustAccounts = new() { ApiClient = this };
            TrustBankAccounts = new() { ApiClient = this };
            TrustTransactions = new() { ApiClient = this };
            Users = new() { ApiClient = this };

            // The lookup list used by TryGetEndpoint. An endpoint created above but not listed
            // here cannot be found by type. If two endpoints share an entity type, the one listed
            // first wins.
            Endpoints = [
                Abbreviations, CalendarEntries, ClientCategory1s, ClientCategory2s, Clients, Contacts,
                ContactAssociations, ExpenseCodes, ExpenseActivities, Invoices, LedgerEntries, Payments, Projects,
                ProjectAssignments, TaskCode1s, TaskCode2s, TaskEntryAssignments, TaskEntries, TimeActivities,
                TrustAccounts, TrustBankAccounts, TrustTransactions, Users
            ];
        }

        /// <summary>
        /// try to get endpoint
        /// </summary>
        /// <typeparam name="TJson">the type of JSON entity utilized by the selected endpoint</typeparam>
        /// <returns>an endpoint that matches the provided type, or <c>null</c> if none is found</returns>
        public Endpoint<TJson>? TryGetEndpoint<TJson>() =>
            Endpoints.OfType<Endpoint<TJson>>().FirstOrDefault();

        /// <summary>
        /// try to get endpoint
        /// </summary>
        /// <typeparam name="TKey">the type of keys employed by the selected endpoint</typeparam>
        /// <typeparam name="TJson">the type of JSON entity utilized by the selected endpoint</typeparam>
        /// <returns>an endpoint that matches the provided key and type, or <c>null</c> if none is found</returns>
        public Endpoint<TKey, TJson>? TryGetEndpoint<TKey, TJson>()
            where TJson : JsonBase<TKey> =>
            Endpoints.OfType<Endpoint<TKey, TJson>>().FirstOrDefault();

        /// <summary>
        /// validates given status
        /// </summary>
        /// <param name="Input">status object to validate</param>
        /// <param name="ThrowOnException">specify <c>true</c> to throw an <see cref="AggregateException"/> if any errors are present; otherwise <c>false</c></param>
        /// <returns></returns>
        private async Task ValidateAsync(ResponseStatusJson? Input, bool? ThrowOnException)
        {
            // A null ThrowOnException counts as true. Nothing is thrown when the status is
            // missing, has no response code, or has no error list.
            if ((ThrowOnException ?? true) && Input?.ResponseCode is long result && !((HttpStatusCode)result).IsSuccess() && Input.Errors is ImmutableArray<string> errors)
            {
                // Each reported error message becomes its own InvalidOperationException, so
                // callers can inspect every message through the aggregate's inner exceptions.
                var exceptions = errors.Select(x => new InvalidOperationException(x)).ToArray();

                throw new AggregateException(exceptions);
            }
        }

        /// <summary>
        /// sends a request and validates the response
        /// </summary>
        /// <param name="Message">request message</param>
        /// <param name="Token">cancellation token</param>
        /// <returns>task that produces request result</returns>
        internal Task<HttpResponseMessage> SendAsync(IHttpRequestMessageBuilder Message, CancellationToken Token = default) => DefaultSender.SendAsync(Message, Token);

        /// <summary>
        /// sends a request and validates the response
        /// </summary>
        /// <param name="Message">request message</param>
        /// <param name="DataNodeName">name of node to deserialize response as</param>
        /// <param name="ThrowOnException">specify <c>true</c> to throw an <see cref="AggregateException"/> if any errors are present; otherwise <c>false</c></param>
        /// <param name="Token">cancellation token</param>
        /// <returns>task that produces request result</returns>
        internal async Task<TJson?> SendAsync<TJson>(IHttpRequestMessageBuilder Message, string DataNodeName, bool? ThrowOnException = null, CancellationToken Token = default)
        {
            TJson? ret = default;

            // The response is disposed once the body has been read as a string; the returned value
            // is built only from that string, not from the live response.
            using (var result = await DefaultSender.SendAsync(Message, Token).DefaultAwait())
            {
                var content = await result.Content.ReadAsStringAsync(Token).DefaultAwait();

                // The body is parsed once into a document, and both the status envelope and the
                // data node are read from that same document.
                var doc = ConfiguredJsonSerializers.Default.Deserialize<JsonDocument>(content);

                // An empty ResponseJson stands in when the body has no usable envelope, so
                // validation still runs against a null status and does not throw.
                var payload = ConfiguredJsonSerializers.Default.Deserialize<ResponseJson>(doc) ?? new();

                // Validation runs before the data node is read, so a throw here means no partial
                // payload is returned to the caller.
                await ValidateAsync(payload.Status, ThrowOnException).DefaultAwait();

                // Only the top-level property whose name matches DataNodeName is deserialized into
                // TJson; if no property matches, or the body is not a JSON object, the default
                // value is returned with no error.
                if (doc?.RootElement.EnumerateObject() is JsonElement.ObjectEnumerator properties &&
                    properties.Where(x => x.Name.AsText().Equals([DataNodeName])).AsNullable().FirstOrDefault() is JsonProperty pair)
                {
                    ret = ConfiguredJsonSerializers.Default.Deserialize<TJson>(pair.Value);
                }
            }
            return ret;
        }
    }
}
