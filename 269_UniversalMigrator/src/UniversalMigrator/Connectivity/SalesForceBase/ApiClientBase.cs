/*
 * Wraps one REST API session for a Salesforce instance. The constructor turns the token's cookies
 * and bearer token into a retrying, rate-limited HTTP sender and a request builder, then passes
 * itself to the typed endpoint objects. Reads go through GetJsonAsync, which raises error bodies
 * from 400, 403 and 404 responses as exceptions and otherwise deserializes the body. SearchAsync
 * builds a SOQL query from a SearchRequest, fetches the first page from the query endpoint and
 * then follows each NextRecordsUrl. Record writes go through a NetCoreForce ForceClient, which is
 * created once on first use, as are the per-table field lists.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Collections.Immutable;

using NetCoreForce.Client;
using NetCoreForce.Client.Models;

using UniversalMigrator.Connectivity.SalesForceBase.Json;


namespace UniversalMigrator.Connectivity.SalesForceBase
{
	public abstract class ApiClientBase : DisplayClass
	{
		/// <summary>
		/// Subclasses supply the typed endpoint for a given JSON record type.
		/// </summary>
		public abstract EndpointBase<TJson> GetEndpoint<TJson>() where TJson: JsonBase, new();

		public Shard                         Shard         { get; }
		public ApiClientBaseUris             InstanceUris  { get; }
		public ApiClientBaseToken            AccessToken   { get; }
		public IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender { get; }
		public IHttpRequestMessageBuilder AuthenticatedBuilder   { get; }
		public IHttpRequestMessageBuilder UnauthenticatedBuilder { get; }

		public ApiVersionEndpoint      ApiVersions       { get; }
		public ActionContainerEndpoint ActionContainers  { get; }
		public AuraEndpoint            Aura              { get; }
		public TableEndpoint           Tables            { get; }
		public SchemaEndpoint          Schemas           { get; }

		public PicklistItemEndpoint PicklistItems(string EntityName, string EntityField) => new PicklistItemEndpoint(this, EntityName, EntityField);

		protected ApiClientBase(Shard Shard, ApiClientBaseUris InstanceUris, ApiClientBaseToken AccessToken)
		{
			this.Shard        = Shard;
			this.InstanceUris = InstanceUris;
			this.AccessToken  = AccessToken;

			var Handler = HttpClientHandlers.Create();
			// A token without cookies adds an empty collection, so the handler starts with no
			// cookies rather than failing.
			Handler.CookieContainer.Add(AccessToken.Cookies ?? []);

			var Client = HttpClientFactory.Create(Handler);

			var CodesToRetry = new List<HttpStatusCode>();
			CodesToRetry.Add(HttpStatusCodes.TemporaryErrors);
			CodesToRetry.Add(HttpStatusCode.NotAcceptable);
			// BadRequest is taken out even if TemporaryErrors contains it, so a 400 is never
			// retried and reaches the error parsing in GetJsonAsync; a 406 NotAcceptable is
			// retried.
			var StatusCodesToRetry = CodesToRetry.Except(new[] { HttpStatusCode.BadRequest }).ToList();

			// Every request from SendAsync passes through these layers on one shared HttpClient.
			this.Sender = Client.SendUsingHttpClient()
			.RespectRateLimits()
			.RetryOnHttpStatusCodes (StatusCodesToRetry)
			.RetryOnException();

			// Requests to the API carry the bearer token; UnauthenticatedBuilder is for calls that
			// need none.
			AuthenticatedBuilder   = new HttpRequestMessageBuilder()
			.BearerAuthorization (this.AccessToken.ApiToken);

			UnauthenticatedBuilder = HttpRequestMessageBuilders.Default;

			// The endpoints are built last, after the sender and builders they reach through this
			// instance are assigned.
			ActionContainers  = new ActionContainerEndpoint(this);
			ApiVersions       = new ApiVersionEndpoint     (this);
			Aura              = new AuraEndpoint           (this);
			Tables            = new TableEndpoint          (this);
			Schemas           = new SchemaEndpoint      (this);
		}

		public async Task<TJson> GetJsonAsync<TJson>(IHttpRequestMessageBuilder Message, CancellationToken Token = default)
		{
			var Response = await SendAsync(Message, Token).DefaultAwait();

			var Text = await Response.Content.ReadAsStringAsync(Token).DefaultAwait();

			// For these three codes the body is first read as an error array. If FromErrors yields
			// an exception, it is thrown. If not, the body falls through and is deserialized as
			// TJson, as it is for every other status.
			if (Response.StatusCode is
				HttpStatusCode.BadRequest or
				HttpStatusCode.Forbidden  or
				HttpStatusCode.NotFound)
			{
				if (ApiExceptions.FromErrors(ApiClientBaseSerializers.Default.Deserialize<ImmutableArray<ErrorJson>?>(Text)) is { } Exception)
					throw Exception;
			}

			return ApiClientBaseSerializers.Default.Deserialize<TJson>(Text);
		}

		/// <summary>
		/// AbsoluteUri must be a full address. Relative paths go through MyUri first.
		/// </summary>
		public Task<TJson> GetJsonAsync<TJson>(string AbsoluteUri, CancellationToken Token = default)
		{
			var Request = AuthenticatedBuilder
			.HttpGet()
			.Uri            (AbsoluteUri);

			return GetJsonAsync<TJson>(Request, Token);
		}

		public Task<HttpResponseMessage> SendAsync(IHttpRequestMessageBuilder Message, CancellationToken Token = default)
			=> Sender.SendAsync(Message, Token);

		public virtual EndpointBase<JsonBase> GetCustomEndpoint(string TableName) => GetCustomEndpoint<JsonBase>(TableName);

		public virtual EndpointBase<TJson> GetCustomEndpoint<TJson>(string TableName) where TJson: JsonBase, new()
		{
			var EndPoint = new EndpointBase<TJson, ApiClientBase>(TableName) { ApiClient = this };

			return EndPoint;
		}

		/// <summary>
		/// A non-null Id updates that record and returns the same Id. A null Id creates a record
		/// and returns its new Id. Any failure returns null instead of throwing.
		/// </summary>
		public async Task<string?> UpsertAsync<T>(string SObjectType, string? Id, T Data, CancellationToken Token = default)
		{
			string? ret = null;

			try
			{
				if (Id is { } xx)
				{
					ret = await UpdateAsync(SObjectType, xx, Data, Token).DefaultAwait();
				}
				else
					ret = await AddAsync(SObjectType, Data, Token).DefaultAwait();
			}
			catch(Exception E){ E.Ignore(); }

			return ret;
		}

		/// <summary>
		/// The exception is handed to Ignore and then rethrown, so callers such as UpsertAsync
		/// still see it.
		/// </summary>
		public async Task<string> UpdateAsync<T>(string SObjectType, string Id, T Data, CancellationToken Token = default)
		{
			try
			{
				var Client = await GetClientAsync().DefaultAwait();
				await Client.UpdateRecord(SObjectType, Id, Data).DefaultAwait();

				return Id;
			}
			catch(Exception E)
			{
				E.Ignore();
				throw;
			}
		}

		public async Task<string> AddAsync<T>(string SObjectType, T Data, CancellationToken Token = default)
		{
			try
			{
				var Client = await GetClientAsync().DefaultAwait();

				var Response = await Client.CreateRecord(SObjectType, Data).DefaultAwait();

				return Response.Id;
			}
			catch(Exception E)
			{
				E.Ignore();
				throw;
			}
		}

		/// <summary>
		/// This is plain string joining, so RelativeUri must supply the separator between the base
		/// address and the path.
		/// </summary>
		public string MyUri(string RelativeUri)         => InstanceUris.MyUri         + RelativeUri;
		public string? LightningUri(string RelativeUri) => InstanceUris.LightningUri is { } Uri ? Uri + RelativeUri : null;

		public async IAsyncEnumerable<TJson> SearchAsync<TJson>(string Table, SearchRequest Input, [EnumeratorCancellation] CancellationToken Token = default)
		{
			// Page 0 runs the built query. Later pages use x.Page, the relative NextRecordsUrl
			// from the previous response, made absolute with MyUri. A blank x.Page leaves Page
			// null, so both Next and Values come back null.
			async Task<GetCursorResponse<string,TJson>> GetNextPageAsync(GetCursorRequest<string> x)
			{
				GetPageResponseJson<TJson>? Page = null;

				if (x.PageIndex == 0)
				{
					Page = await GetPageAsync<TJson>(Table, Input, x.Token).DefaultAwait();
				}
				else
				{
					if (x.Page.IsNotBlank())
						Page = await GetPageAsync<TJson>(MyUri(x.Page), x.Token).DefaultAwait();
				}

				var Ret = new GetCursorResponse<string,TJson>
				{
					Next   = Page?.NextRecordsUrl,
					Values = Page?.Records,
				};

				return Ret;
			}

			QueryWalker<TJson> Walker = new LinearCursorWalker<TJson>
			{
				GetPageAsync = GetNextPageAsync,
			};

			await foreach (var Item in Walker.AsItems(Token).DefaultAwait())
				yield return Item;
		}

		string GetPageUri(string AbsoluteUri, long Offset)
		{
			var ret = AbsoluteUri;

			var Builder = new UriBuilder(AbsoluteUri);

			var Segments = Builder.Path.SplitDash(StringSplitOptions.RemoveEmptyEntries);

			if (Segments is not null && 1 < Segments.Length)
			{
				var List    = new List<string>();
				List.Add(Segments.SkipLast(1));

				List.Add($"{Offset}");
				var Path    = List.JoinDash(1);

				Builder.Path = Path;

				ret = Builder.ToUriString();
			}

			return ret;
		}

		public async Task<GetPageResponseJson<TJson>?> GetPageAsync<TJson>(string Table, SearchRequest Input, [EnumeratorCancellation] CancellationToken Token = default)
		{
			GetPageResponseJson<TJson>? ret = null;

			// With no requested fields, every field of the table is selected, taken from the
			// cached schema description.
			var Fields = Input.Fields.JoinComma(1);

			if (Fields.IsBlank())
				Fields = await GetFieldsAsync(Table).DefaultAwait();

			// Clauses are appended in the order SOQL requires, for example "SELECT <fields> FROM
			// Account WHERE <filter> ORDER BY <order> LIMIT <limit>". Each clause is left out when
			// its text is blank.
			var SOQL = @"SELECT" + @" "
			              + Fields + @" "
			              + @"FROM" + @" "
			              + Table;

			var Where   = SearchRequestFilters.And(Input.Where);
			var WHERE   = Where.GetSearchString();

			var OrderBy = OrderByParameters.And(Input.OrderBy);
			var ORDERBY = OrderBy.GetOrderByString();

			var Limit   =                  Input.Limit;
			// Stays null when the request sets no limit.
			var LIMIT   = Limit?.GetLimitString();

			if (true)
			{
				if (WHERE.IsNotBlank())   SOQL += @" " + @"WHERE"     + " " + WHERE;
				if (ORDERBY.IsNotBlank()) SOQL += @" " + @"ORDER" + " " + @"BY" + @" " + ORDERBY;
				if (LIMIT.IsNotBlank())   SOQL += @" " + @"LIMIT"   + " " + LIMIT;

				// Search_All set to true uses queryAll, which also returns deleted and archived
				// records. Null or false uses query.
				var v = $@"/services/data/{Configuration.ApiVersion}/" + (Input.Search_All == true ? "queryAll" : "query");
				// The whole SOQL statement travels as the q query-string parameter.
				var AbsoluteUri = new UriBuilder(MyUri(v)).WithParameter([("q", SOQL)]).ToUriString();

				ret = await GetPageAsync<TJson>(AbsoluteUri, Token).DefaultAwait();
			}

			return ret;
		}

		async Task<GetPageResponseJson<TJson>?> GetPageAsync<TJson>(string AbsoluteUri, CancellationToken Token)
		{
			var ret = await GetJsonAsync<GetPageResponseJson<TJson>>(AbsoluteUri, Token).DefaultAwait();

			return ret;
		}

		/// <summary>
		/// Keys are compared case-insensitively, so "account" and "Account" share one entry.
		/// </summary>
		ImmutableDictionary<string, string> GetFieldsAsync_Cache { get; set; }
		async Task<string> GetFieldsAsync(string SObjectType)
		{
			var Cache = GetFieldsAsync_Cache;

			// A null result means a cache miss. An empty field list that is already cached is not
			// fetched again.
			var Fields = Cache?.TryGetValue(SObjectType);

			if ((Fields) == null)
			{
				var Description = await Schemas.GetAsync(SObjectType).DefaultAwait();

				// Names are sorted by their lowercase form to give a stable column order, and
				// blank names are dropped.
				Fields = (Description?.Fields?.Values).EmptyIfNull().OrderBy(x => x.Name?.ToLowerInvariant()).Select(x => x.Name).WhereIsNotBlank().ToList().JoinComma(1);

				// The immutable dictionary is replaced as a whole. Two misses running at once may
				// both fetch, and the last write is kept.
				GetFieldsAsync_Cache = (GetFieldsAsync_Cache ?? ImmutableDictionary<string,string>.Empty.WithComparers(StringComparer.InvariantCultureIgnoreCase)).SetItem(SObjectType, Fields);
			}

			return Fields;
		}

		ForceClient? GetClientAsync_Cache { get; set; }
		public async Task<ForceClient> GetClientAsync()
		{
			var ret = GetClientAsync_Cache;

			if (ret == null)
			{
				// The version number gets a "v" prefix, so a Version of "58.0" becomes "v58.0" for
				// the ForceClient.
				var ApiVersions = await this.ApiVersions.GetCurrentAsync().DefaultAwait();

				ret = new ForceClient
				(
					InstanceUris.MyUri,
					"v" + ApiVersions.Version,
					AccessToken.ApiToken
				);

				GetClientAsync_Cache = ret;
			}

			return ret;
		}

		/// <summary>
		/// A JsonBase record maps to its Lightning view page. Any other input, or an instance
		/// without a Lightning address, falls back to a fixed address.
		/// </summary>
		public string GetViewUrl(object Input) => Input switch
		{
			JsonBase x => LightningUri($"/lightning/r/{x.Id}/view"),
			_ => null,
		} ?? "https://google.com";
	}
}
