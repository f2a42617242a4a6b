using System;
using System.CodeDom.Compiler;
using System.Collections.Immutable;
using System.Dynamic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

#nullable enable
namespace UniversalMigrator.Connectivity.Zoho;

[GeneratedCode("ApiClientGenerator", "1.0")]
public class ApiClient : DisplayClass, IApiMethodContainer
{
	public Application Application { get; }

	public ApiClientToken AccessToken { get; }

	public ApiClientTokenService TokenRefreshService { get; }

	public IHttpRequestMessageBuilder MessageBuilder { get; }

	public IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> MessageSender { get; }

	public WorkDriveApiClient WorkDrive { get; }

	public ImmutableArray<object> Endpoints { get; }

	ApiClient IApiMethodContainer.ApiClient => this;

	protected ApiClient(Application Application, ApiClientToken AccessToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> MessageSender, bool AutoRefreshToken)
	{
		this.Application = Application;
		this.AccessToken = AccessToken;
		HttpClientFactory.Create(default(SocketsHttpHandler));
		var builder = new HttpRequestMessageBuilder()
			.ActionAuthorization(ActionAuthorizationAsync)
			.AcceptJson();
		this.MessageSender = MessageSender;
		MessageBuilder = builder;
		WorkDrive = new WorkDriveApiClient(this);
		Endpoints = ImmutableCollectionsMarshal.AsImmutableArray(WorkDrive.Endpoints.AsSpan().ToArray());
		TokenRefreshService = new ApiClientTokenService(this, AccessToken);
		TokenRefreshService.StartIf(AutoRefreshToken);
	}

	private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
	{
		using var token = await TokenRefreshService.GetTokenAsync(Token).DefaultAwait();
		Input.AddAuthorizationBearer(token.Value.Access_Token);
	}

	public Task<TJson> GetAsync<TJson>(string Uri, CancellationToken Token = default) where TJson : class =>
		SendAsync<TJson>(HttpMethod.Get, Uri, null, Token);

	public string AbsoluteUri(string Fragment, IDictionary<string, string>? UriParams = null)
	{
		var uri = AccessToken.Api_Domain + Fragment;
		if (UriParams != null)
		{
			var parts = new List<string>();
			foreach (var (key, value) in UriParams)
			{
				var part = WebUtility.UrlEncode(key) + "" + WebUtility.UrlEncode(value);
				parts.Add(part);
			}
			uri = uri + "" + parts.Join("", 1);
		}
		return uri;
	}

	public async Task<TJson> SendAsync<TJson>(IHttpRequestMessageBuilder Message, CancellationToken Token = default)
	{
		var response = await MessageSender.SendAsync(Message, Token).DefaultAwait();
		var json = await response.Content.ReadAsStringAsync(Token).DefaultAwait();
		return ConfiguredJsonSerializers.Default.Deserialize<TJson>(json);
	}

	public Task<TJson> SendAsync<TJson>(HttpMethod Method, string Uri, object? Content, CancellationToken Token = default)
	{
		var content = Content;
		var expando = CustomContent.GetContent<ExpandoObject>(content);
		if (expando != null)
		{
			content = expando;
		}
		var message = MessageBuilder.HttpMethod(Method).Uri(Uri).JsonContent(content, ConfiguredJsonSerializers.Default);
		return SendAsync<TJson>(message, Token);
	}

	public static Task<ApiClient?> FromCodeAsync(Application App, string Code, CancellationToken Token = default) =>
		FromCodeAsync(App, Code, App.RedirectUri, Token);

	public static async Task<ApiClient?> FromCodeAsync(Application App, string Code, string RedirectUri, CancellationToken Token = default)
	{
		var accessToken = await AuthorizationEndpoint.GetAuthorizationResponseAsync(App, Code, RedirectUri, Token).DefaultAwait();
		return await FromAccessTokenAsync(App, accessToken, Token).DefaultAwait();
	}

	public static async Task<ApiClient?> FromAccessTokenAsync(Application App, ApiClientToken AccessToken, CancellationToken Token = default)
	{
		ApiClient? ret = null;
		if (App is not null && AccessToken is not null)
		{
			try
			{
				var probe = new ApiClient(App, AccessToken, FailFastSender(), false);
				var user = await probe.WorkDrive.GetCurrentUser.GetAsync(Token).DefaultAwait();
				if (user?.Id != null)
				{
					ret = new ApiClient(App, AccessToken, ReliableSender(), true);
				}
			}
			catch (Exception ex)
			{
				ex.Ignore();
			}
		}
		return ret;
	}

	private static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> ReliableSender() =>
		HttpRequestMessageSenders.SendUsingHttpClient()
			.RetryOnHttpStatusErrors()
			.RetryOnException();

	private static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> FailFastSender() =>
		HttpRequestMessageSenders.SendUsingHttpClient();
}

[GeneratedCode("ApiClientGenerator", "1.0")]
public record ApiClientToken : DisplayRecord
{
	public required string Api_Domain { get; init; }

	public required string Token_Type { get; init; }

	public required string Access_Token { get; init; }

	public required string Refresh_Token { get; init; }

	public required string Scope { get; init; }

	public required DateTimeOffset? Expires_At { get; init; }

	public ApiClientToken()
	{
	}

	[SetsRequiredMembers]
	protected ApiClientToken(ApiClientToken original) : base(original)
	{
		(Api_Domain, Token_Type, Access_Token, Refresh_Token, Scope, Expires_At) =
		(original.Api_Domain, original.Token_Type, original.Access_Token, original.Refresh_Token, original.Scope, original.Expires_At);
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Token_Type).Data.Add(Access_Token);

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(nameof(ApiClientToken));
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append("Api_Domain");
		builder.Append(" = ");
		builder.Append(Api_Domain);
		builder.Append(", ");
		builder.Append("Token_Type");
		builder.Append(" = ");
		builder.Append(Token_Type);
		builder.Append(", ");
		builder.Append("Access_Token");
		builder.Append(" = ");
		builder.Append(Access_Token);
		builder.Append(", ");
		builder.Append("Refresh_Token");
		builder.Append(" = ");
		builder.Append(Refresh_Token);
		builder.Append(", ");
		builder.Append("Scope");
		builder.Append(" = ");
		builder.Append(Scope);
		builder.Append(", ");
		builder.Append("Expires_At");
		builder.Append(" = ");
		builder.Append((object?)Expires_At);
		return true;
	}

	public override int GetHashCode() => (((((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Api_Domain)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Token_Type)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Access_Token)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Refresh_Token)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Scope)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Expires_At);

	public virtual bool Equals(ApiClientToken? other) => (ReferenceEquals(this, other)) || (base.Equals(other) && EqualityComparer<string>.Default.Equals(Api_Domain, other.Api_Domain) && EqualityComparer<string>.Default.Equals(Token_Type, other.Token_Type) && EqualityComparer<string?>.Default.Equals(Access_Token, other.Access_Token) && EqualityComparer<string?>.Default.Equals(Refresh_Token, other.Refresh_Token) && EqualityComparer<string>.Default.Equals(Scope, other.Scope) && EqualityComparer<DateTimeOffset?>.Default.Equals(Expires_At, other.Expires_At));
}
