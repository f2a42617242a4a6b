using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
/// Base class for DM API endpoints.
/// </summary>
public abstract partial class Endpoint : DisplayClass
{
	/// <summary>
	/// Gets the <see cref="ApiClient"/> property value.
	/// <para>
	/// Gets the API client.
	/// </para>
	/// </summary>
	public required ApiClient ApiClient { get; init; }

	/// <summary>
	/// Returns the "total=..." query string value (typically used during paging).
	/// </summary>
	/// <param name="Skip">The skip.</param>
	/// <returns>The query string.</returns>
	protected static string Total(long Skip) => Total(Skip == 0L);

	/// <summary>
	/// Returns the "total=..." query string value (typically used during paging).
	/// </summary>
	/// <param name="IsFirst">If set to <c>true</c> is first.</param>
	/// <returns>The query string.</returns>
	protected static string Total(bool IsFirst) => ArgRequests.GetBool(IsFirst);

	/// <summary>
	/// Gets as an asynchronous operation.
	/// </summary>
	/// <typeparam name="T">The type of the .</typeparam>
	/// <param name="Sender">The sender.</param>
	/// <param name="AbsoluteUri">The absolute URI.</param>
	/// <param name="Token">The token.</param>
	/// <returns>A Task&lt;T&gt; representing the asynchronous operation.</returns>
	protected async Task<T?> GetItemAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, string AbsoluteUri, CancellationToken Token)
	{
		// Both a missing reply and a reply without data give default(T).
		var ret = default(T?);
		if (await GetResponseItemAsync<T>(Sender, AbsoluteUri, Token) is { } x)
		{
			ret = x.Data;
		}

		return ret;
	}

	/// <summary>
	/// Gets as an asynchronous operation.
	/// </summary>
	/// <typeparam name="T">The type of the .</typeparam>
	/// <param name="Sender">The sender.</param>
	/// <param name="AbsoluteUri">The absolute URI.</param>
	/// <param name="Token">The token.</param>
	/// <returns>A Task&lt;ImmutableArray&lt;T&gt;&gt; representing the asynchronous operation.</returns>
	protected async Task<ImmutableArray<T>> GetListAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, string AbsoluteUri, CancellationToken Token)
	{
		// A null reply or null data gives an empty array, so callers never receive a default
		// ImmutableArray.
		return (await GetResponseListAsync<T>(Sender, AbsoluteUri, Token))?.Data ?? ImmutableArray<T>.Empty;
	}

	/// <summary>
	/// Deletes as an asynchronous operation.
	/// </summary>
	/// <typeparam name="T">The type of the .</typeparam>
	/// <param name="Sender">The sender.</param>
	/// <param name="AbsoluteUri">The absolute URI.</param>
	/// <param name="Token">The token.</param>
	/// <returns>A Task.</returns>
	protected Task<T?> DeleteAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, string AbsoluteUri, CancellationToken Token)
	{
		var request = ApiClient.AuthenticatedBuilder
			.HttpDelete()
			.Uri(AbsoluteUri);
		return AcceptJsonAsync<T>(Sender, request, Token);
	}

	/// <summary>
	/// Gets the response item asynchronous.
	/// </summary>
	/// <typeparam name="T">The type of the .</typeparam>
	/// <param name="Sender">The sender.</param>
	/// <param name="AbsoluteUri">The absolute URI.</param>
	/// <param name="Token">The token.</param>
	/// <returns>The response item.</returns>
	protected Task<ResponseJson<T>?> GetResponseItemAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, string AbsoluteUri, CancellationToken Token)
	{
		return GetJsonAsync<ResponseJson<T>>(Sender, AbsoluteUri, Token);
	}

	/// <summary>
	/// Gets the response list asynchronous.
	/// </summary>
	/// <typeparam name="T">The type of the .</typeparam>
	/// <param name="Sender">The sender.</param>
	/// <param name="AbsoluteUri">The absolute URI.</param>
	/// <param name="Token">The token.</param>
	/// <returns>The response list.</returns>
	protected Task<ResponseListJson<T>?> GetResponseListAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, string AbsoluteUri, CancellationToken Token)
	{
		return GetJsonAsync<ResponseListJson<T>>(Sender, AbsoluteUri, Token);
	}

	/// <summary>
	/// Gets the result response list asynchronous.
	/// </summary>
	/// <typeparam name="T">The type of the .</typeparam>
	/// <param name="Sender">The sender.</param>
	/// <param name="AbsoluteUri">The absolute URI.</param>
	/// <param name="Token">The token.</param>
	/// <returns>A Task&lt;ResponseListJson&lt;T&gt;&gt; representing the asynchronous operation.</returns>
	protected async Task<ResponseListJson<T>?> GetResultResponseListAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, string AbsoluteUri, CancellationToken Token)
	{
		// The reply nests its items under a results member; it is flattened into the usual list
		// shape so callers can treat both forms alike.
		var ret = await GetJsonAsync<ResultResponseListJson<T>>(Sender, AbsoluteUri, Token);
		// A new object is always returned, even when the reply is null, so this never yields null
		// despite the nullable return type.
		return new ResponseListJson<T>
		{
			Cursor = ret?.Cursor,
			Data = ret?.Data?.Results,
			Error = ret?.Error,
			Total_Count = ret?.Total_Count
		};
	}

	/// <summary>
	/// Gets the json content.
	/// </summary>
	/// <param name="Content">The content.</param>
	/// <returns>The object.</returns>
	protected static object? GetJsonContent(object? Content)
	{
		object? ret = Content;
		// Custom content is unwrapped to its ExpandoObject so the serializer writes its dynamic
		// members; anything else is sent unchanged.
		if (CustomContent.GetContent<ExpandoObject>(ret) is { } z)
		{
			ret = z;
		}

		return ret;
	}

	/// <summary>
	/// Puts as an asynchronous operation.
	/// </summary>
	/// <typeparam name="T">The type of the .</typeparam>
	/// <param name="Sender">The sender.</param>
	/// <param name="AbsoluteUri">The absolute URI.</param>
	/// <param name="Content">The content.</param>
	/// <param name="Token">The token.</param>
	/// <returns>A Task.</returns>
	protected Task<T?> PutAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, string AbsoluteUri, object? Content, CancellationToken Token)
	{
		var request = ApiClient.AuthenticatedBuilder
			.HttpPut()
			.Uri(AbsoluteUri)
			.JsonContent(GetJsonContent(Content), StaticJsonSerializer<ApiClientSerializer>.Instance);
		return AcceptJsonAsync<T>(Sender, request, Token);
	}

	/// <summary>
	/// Updates the asynchronous.
	/// </summary>
	/// <typeparam name="T">The type of the .</typeparam>
	/// <param name="Sender">The sender.</param>
	/// <param name="AbsoluteUri">The absolute URI.</param>
	/// <param name="Content">The content.</param>
	/// <param name="Token">The token.</param>
	/// <returns>The t.</returns>
	protected Task<T?> UpdateAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, string AbsoluteUri, object? Content, CancellationToken Token)
	{
		var request = ApiClient.AuthenticatedBuilder
			.HttpPatch()
			.Uri(AbsoluteUri)
			.JsonContent(GetJsonContent(Content), StaticJsonSerializer<ApiClientSerializer>.Instance);
		return AcceptJsonAsync<T>(Sender, request, Token);
	}

	/// <summary>
	/// Inserts as an asynchronous operation.
	/// </summary>
	/// <typeparam name="T">The type of the .</typeparam>
	/// <param name="Sender">The sender.</param>
	/// <param name="AbsoluteUri">The absolute URI.</param>
	/// <param name="Content">The content.</param>
	/// <param name="Token">The token.</param>
	/// <returns>A Task.</returns>
	protected Task<T?> InsertAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, string AbsoluteUri, object? Content, CancellationToken Token)
	{
		var request = ApiClient.AuthenticatedBuilder
			.HttpPost()
			.Uri(AbsoluteUri)
			.JsonContent(GetJsonContent(Content), StaticJsonSerializer<ApiClientSerializer>.Instance);
		return AcceptJsonAsync<T>(Sender, request, Token);
	}

	/// <summary>
	/// Returns json as an asynchronous operation.
	/// </summary>
	/// <typeparam name="T">The type of the .</typeparam>
	/// <param name="Sender">The sender.</param>
	/// <param name="AbsoluteUri">The absolute URI.</param>
	/// <param name="Token">The token.</param>
	/// <returns>A Task.</returns>
	protected Task<T?> GetJsonAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, string AbsoluteUri, CancellationToken Token)
	{
		var request = ApiClient.AuthenticatedBuilder
			.HttpGet()
			.Uri(AbsoluteUri)
			.AcceptOnlyJson();
		return AcceptJsonAsync<T>(Sender, request, Token);
	}

	/// <summary>
	/// Reads the body as text before looking at the status so the same text can be parsed either as
	/// the expected type or as an error envelope.
	/// </summary>
	protected async Task<T?> AcceptJsonAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Input, CancellationToken Token)
	{
		var ret = default(T);
		HttpResponseMessage Response = await GetResponseAsync(Sender, Input, Token);
		string s = await Response.Content.ReadAsStringAsync(Token);
		var success = false;
		Exception? ex = null;
		if (Response.StatusCode.IsSuccess())
		{
			success = true;
		}

		// Only a success status is deserialized as T; any other status leaves the result at its
		// default.
		if (success)
		{
			try
			{
				ret = StaticJsonSerializer<ApiClientSerializer>.Instance.Deserialize<T>(s);
			}
			catch (Exception x)
			{
				// A body that fails to parse as T is treated like a failed call, and the parse
				// exception is kept to be thrown later if no service error is found.
				success = false;
				x.Ignore();
				ex = x;
			}
		}

		ErrorJson? err = null;
		// A successful reply can still carry an error object; when T is a ResponseJson, that error
		// is lifted out here.
		if (ret is ResponseJson v)
		{
			err = v?.Error;
		}

		// On failure the body is parsed again as a bare envelope; a body that is not JSON is
		// ignored here so the stored exception or default result stands.
		if (!success)
		{
			try
			{
				err = StaticJsonSerializer<ApiClientSerializer>.Instance.Deserialize<ResponseJson>(s)?.Error;
			}
			catch
			{
			}
		}

		// A service error always wins over a parse exception and is thrown even when the status
		// was a success.
		if (err is not null)
		{
			throw ApiExceptions.Create(err);
		}

		// A failure status with no error object and no parse exception falls through and returns
		// the default value instead of throwing.
		if (!success)
		{
			if (ex is not null)
			{
				throw ex;
			}
		}

		return ret;
	}

	/// <summary>
	/// Determines whether is an OAuth.
	/// </summary>
	/// <returns> The bool value. </returns>
	protected bool IsOAuth() => ApiClient.AccessToken is OAuthApiClientToken;

	/// <summary>
	/// Dynamics the URI using the specified OAuthTransmit prefix.
	/// </summary>
	/// <param name="OAuthPrefix">The OAuth prefix.</param>
	/// <param name="OtherPrefix">The other prefix.</param>
	/// <param name="Fragment">The fragment.</param>
	/// <param name="Query">The query.</param>
	/// <returns>The string value.</returns>
	protected string DynamicUri(string OAuthPrefix, string OtherPrefix, string Fragment, IEnumerable<(string Name, string Value)>? Query = null)
	{
		// OAuth tokens and other tokens reach the same resource under different path prefixes.
		var x = IsOAuth() ? OAuthPrefix : OtherPrefix;
		return GetAbsoluteUri(x + Fragment, Query);
	}

	/// <summary>
	/// Work/CCs the URI using the specified Fragment.
	/// </summary>
	/// <param name="Fragment">The fragment.</param>
	/// <param name="Query">The query.</param>
	/// <returns>The string value.</returns>
	protected string WorkOrCcUri(string Fragment, IEnumerable<(string Name, string Value)>? Query = null)
	{
		return DynamicUri(WORK, SECURECD, Fragment, Query);
	}

	/// <summary>
	/// Work/Webs the URI using the specified Fragment.
	/// </summary>
	/// <param name="Fragment">The fragment.</param>
	/// <param name="Query">The query.</param>
	/// <returns>The string value.</returns>
	protected string WorkOrWebUri(string Fragment, IEnumerable<(string Name, string Value)>? Query = null)
	{
		return DynamicUri(WORK, API, Fragment, Query);
	}

	/// <summary>
	/// Converts to absolute URI using the specified Fragment.
	/// </summary>
	/// <param name="Fragment">The fragment.</param>
	/// <param name="Query">The query.</param>
	/// <returns>The string value.</returns>
	protected string GetAbsoluteUri(string Fragment, IEnumerable<(string Name, string Value)>? Query = null)
	{
		return ApiClient.Shard.ApiHost.AbsoluteUri(Fragment, Query);
	}

	/// <summary>
	/// Gets response as an asynchronous operation.
	/// </summary>
	/// <param name="Sender">The sender.</param>
	/// <param name="AbsoluteUri">The absolute URI.</param>
	/// <param name="Token">The token.</param>
	/// <returns>A Task&lt;HttpResponseMessage&gt; representing the asynchronous operation.</returns>
	protected async Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, string AbsoluteUri, CancellationToken Token)
	{
		// No HTTP method is set here, so the builder's default method is used.
		var request = ApiClient.AuthenticatedBuilder.Uri(AbsoluteUri);
		return await GetResponseAsync(Sender, request, Token);
	}

	/// <summary>
	/// Gets as an asynchronous operation.
	/// </summary>
	/// <param name="Sender">The sender.</param>
	/// <param name="Builder">The builder.</param>
	/// <param name="Uri">The URI.</param>
	/// <param name="Token">The token.</param>
	/// <returns>A Task&lt;HttpResponseMessage&gt; representing the asynchronous operation.</returns>
	protected Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Builder, string Uri, CancellationToken Token)
	{
		string absoluteUri = Uri;
		var request = Builder
			.HttpGet()
			.Uri(absoluteUri);
		return GetResponseAsync(Sender, request, Token);
	}

	/// <summary>
	/// Gets as an asynchronous operation.
	/// </summary>
	/// <param name="Sender">The sender.</param>
	/// <param name="Message">The message.</param>
	/// <param name="Token">The token.</param>
	/// <returns>A Task&lt;HttpResponseMessage&gt; representing the asynchronous operation.</returns>
	protected async Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Message, CancellationToken Token)
	{
		return await Sender.SendAsync(Message, Token);
	}
}

/// <summary>
/// Base class for DM API endpoints with request/response models.
/// </summary>
/// <typeparam name="TJson">The type of the json.</typeparam>
public abstract class Endpoint<TJson> : Endpoint
{
}
