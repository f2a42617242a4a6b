/*
 * Gives the service's endpoints a shared base that builds https URLs on the client's shard host,
 * signs each call with a bearer JWT and deserializes the JSON reply. GET reads go through
 * GetJsonAsync and POSTed searches through GetPageAsync; both end in GetStringAsync and the shared
 * serializer. ListAllEndpoint yields the result of one list call, while SearchEndpoint feeds a
 * ConcurrentPageWalker that asks for pages by offset. For GET calls the same UriParamBuilder
 * values feed both the query string and the token generator, so a call's parameters must be
 * complete before signing.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Lawcus;

public record LoginResponseTeamJson()
	: DisplayRecord
{
	public required string Name { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data
			.Add(Name);
}


public class UriParamBuilder()
	: DisplayClass
{
	public Dictionary<string,object> Values { get; } = [];

	/// <summary>
	/// Dictionary.Add throws on a repeated name, so each parameter can be added only once per
	/// builder.
	/// </summary>
	public void Add(string Name, object Value) => Values.Add(Name, Value);
	/// <summary>
	/// This overload stores the whole array as one value, and WithParameter forwards only string
	/// values, so such arrays do not reach the query string.
	/// </summary>
	public void Add(string Name, params object[] Value) => Values.Add(Name, Value);
}

public static class UriParamBuilderExtensions
{
	public static UriBuilder WithParameter(this UriBuilder This, UriParamBuilder Input)
	{
		var R = This;
		// A null builder or an empty dictionary leaves the URI as it was.
		var TryValues = Input?.Values;

		if (TryValues != null && TryValues.Any())
		{
			foreach ((var Name, var TryValue) in TryValues)
			{
				if (TryValue is string Value)
					R.WithParameter(Name, Value);
			}
		}

		return R;
	}
}

public abstract class Endpoint<TJson>
	: Endpoint
{
	/// <summary>
	/// Every item the endpoint reads, in the service's order.
	/// </summary>
	public abstract IAsyncEnumerable<TJson> EnumerateAsync(CancellationToken Token = default);
}

public abstract class Endpoint : DisplayClass
{
	public required ApiClientScope Scope { get; init; }

	protected Task<ImmutableArray<TJson>> GetJsonListAsync<TJson>(string RelativeUri, CancellationToken Token)
		=> GetJsonListAsync<TJson>(RelativeUri, null, Token);

	/// <summary>
	/// Deserializing into a nullable array lets a JSON null body come back as an empty array rather
	/// than a default one.
	/// </summary>
	protected async Task<ImmutableArray<TJson>> GetJsonListAsync<TJson>(string RelativeUri, UriParamBuilder? UriParams, CancellationToken Token)
		=> await GetJsonAsync<ImmutableArray<TJson>?>(RelativeUri,UriParams, Token) ?? ImmutableArray<TJson>.Empty;

	protected Task<TJson> GetJsonAsync<TJson>(string RelativeUri, CancellationToken Token)
		=> GetJsonAsync<TJson>(RelativeUri, null, Token);

	/// <summary>
	/// RelativeUri must start with a slash, since it is appended straight after the host name.
	/// </summary>
	protected string AbsoluteUri(string RelativeUri, UriParamBuilder? Params = null)
		=> new UriBuilder("https://" + Scope.Client.Shard.HostName + RelativeUri)
			.WithParameter(Params)
			.Uri
			.ToString();

	protected IHttpRequestMessageBuilder GetMessage(string RelativeUri, UriParamBuilder? UriParams)
	{
		var TryAbsouteUri = AbsoluteUri(RelativeUri, UriParams);
		return Scope
			.Client
			.MessageBuilder
			.Uri(TryAbsouteUri);
	}

	protected async Task<TJson> GetJsonAsync<TJson>(string RelativeUri, UriParamBuilder? UriParams, CancellationToken Token)
	{
		// The token is signed over the same parameters that go into the query, so it is generated
		// for each call.
		var Jwt = TokenGenerator.Generate(Scope.Client.AccessToken, Scope.Scope, UriParams);

		var Request = GetMessage(RelativeUri, UriParams)
			.BearerAuthorization(Jwt)
			.HttpGet();

		return await GetJsonAsync<TJson>(Request, Token);
	}

	protected async Task<string> GetStringAsync(IHttpRequestMessageBuilder Request, CancellationToken Token)
	{
		var Response = await Scope
			.Client
			.MessageSender
			.SendAsync(Request, Token);

		return await Response.Content.ReadAsStringAsync(Token);
	}

	protected async Task<TJson> GetJsonAsync<TJson>(IHttpRequestMessageBuilder Request, CancellationToken Token)
	{
		var Json = await GetStringAsync(Request, Token);
		return ApiClientSerializer.Instance.Deserialize<TJson>(Json);
	}


	/// <summary>
	/// A null array is treated as empty; items the mapper turns into null are dropped, so the
	/// result can be shorter than the input.
	/// </summary>
	protected static ImmutableArray<TOut> Customize<TIn, TOut>(ImmutableArray<TIn>? Input, Func<TIn, TOut> CustomizeItem)
		where TIn : class
		where TOut : class
		=> Customize((IEnumerable<TIn>)Input.EmptyIfNull(), CustomizeItem);

	protected static ImmutableArray<TOut> Customize<TIn, TOut>(IEnumerable<TIn> Input, Func<TIn, TOut> CustomizeItem)
		where TIn : class
		where TOut : class
		=> Input
			.EmptyIfNull()
			.Select(x => CustomizeItem(x))
			.WhereIsNotNull()
			.ToImmutableArray();
}


public abstract class ListAllEndpoint<TJson>
	: Endpoint<TJson>
{
	public abstract Task<ImmutableArray<TJson>> ListAsync(CancellationToken Token = default);

	/// <summary>
	/// The items of the one list call.
	/// </summary>
	public override async IAsyncEnumerable<TJson> EnumerateAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token = default)
	{
		// The whole list is awaited before the first item is yielded, so nothing is produced until
		// the single call completes.
		foreach (var Item in await ListAsync(Token))
			yield return Item;
	}
}


public abstract class SearchEndpoint<TKey, TJson>
	: SearchEndpoint<TJson>
{
	/// <summary>
	/// Fixes the walker's key type to TKey, so callers name only the item type.
	/// </summary>
	public override ConcurrentPageWalker<TJson> GetQuery(SearchRequestJson? Request = null)
		=> GetQuery<TKey>(Request);
}

public abstract class SearchEndpoint<TJson>
	: Endpoint<TJson>
{
	public abstract Task<ImmutableArray<TJson>?> GetPageAsync(SearchRequestJson Request, CancellationToken Token = default);
	public abstract ConcurrentPageWalker<TJson> GetQuery(SearchRequestJson? Request = null);

	/// <summary>
	/// The items of every page of the default search.
	/// </summary>
	public override IAsyncEnumerable<TJson> EnumerateAsync(CancellationToken Token = default)
		=> GetQuery().AsItems(Token);

	protected Task<ImmutableArray<TJson>?> GetPageAsync(string RelativeUri, UriParamBuilder? Params, SearchRequestJson Request, CancellationToken Token)
		=> GetPageAsync<TJson>(RelativeUri, Params, Request, Token);

	protected async Task<ImmutableArray<TData>?> GetPageAsync<TData>(string RelativeUri, UriParamBuilder? Params, SearchRequestJson Request, CancellationToken Token)
	{
		// Here the token is signed over the search body, while Params only shape the URL.
		var Jwt = TokenGenerator.Generate(Scope.Client.AccessToken, Scope.Scope, Request);

		var Message = GetMessage(RelativeUri, Params)
			.BearerAuthorization(Jwt)
			.HttpPost()
			.JsonContent(Request);

		var Response = await GetJsonAsync<ListResponseJson<TData>>(Message, Token);

		// A null reply gives null rather than an empty page.
		return Response?.List;
	}


	protected virtual SearchRequestJson GetDefaultSearch()
		=> SearchRequestJsons.Default();

	protected ConcurrentPageWalker<TKey, TJson> GetQuery<TKey>(SearchRequestJson? Request)
	{
		// A null request falls back to GetDefaultSearch, which subclasses can override.
		Request ??= GetDefaultSearch();

		// The request's own pagination sets the starting offset and the page size; pages are
		// counted from that offset.
		var BasePage = Request.pagination ?? SearchPageJsons.Default();

		var R = new ConcurrentPageWalker<TKey, TJson>()
		{
			PageSize = BasePage.take,
			GetPageAsync = async x =>
			{
				// Each page copies the request with only pagination replaced; with base skip 10
				// and take 50, page index 2 asks for skip 10 + 2 * 50 = 110, take 50.
				var Current = Request with
				{
					pagination = new()
					{
						skip = BasePage.skip + (x.Page * x.PageSize),
						take = x.PageSize
					}
				};

				var Response = await GetPageAsync(Current, x.Token);
				return new GetPageResponse<TJson>()
				{
					Values = Response
				};
			}
		};
		return R;
	}
}
