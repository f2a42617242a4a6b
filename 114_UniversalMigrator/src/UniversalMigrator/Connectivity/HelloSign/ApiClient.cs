/*
 * Wraps HelloSign API access for one shard and credential. The constructor picks an HTTP sender,
 * adds an authorization step to the request builder, and hands itself to the signature-request,
 * template and user endpoints. Both constructors are private, so callers go through
 * FromTokenAsync. It proves the credential with a quick current-user call before building the
 * client it returns.
 */
#nullable enable
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Connectivity.HelloSign;

#nullable disable

public class ApiClient : DisplayClass
{
    public Shard Shard { get; }

    public ApiClientToken AccessToken { get; }

    public IHttpRequestMessageBuilder MessageBuilder { get; }
    public IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> MessageSender { get; }

    public SignatureRequestEndpoint SignatureRequests { get; }
    public TemplateEndpoint Templates { get; }
    public UserEndpoint Users { get; }
    protected ImmutableArray<object> Endpoints { get; }

    /// <summary>
    /// Returns the first of the three registered endpoints whose type is Endpoint&lt;TJson&gt;, or
    /// null when none matches.
    /// </summary>
    public Endpoint<TJson> TryGetEndpoint<TJson>()
		=> Endpoints.OfType<Endpoint<TJson>>().FirstOrDefault();

    private ApiClient(Shard Shard, ApiClientToken AccessToken)
		: this(Shard, AccessToken, false)
	{
	}

	/// <summary>
	/// Quick clients send without retries, so a credential check fails fast. The others retry on
	/// HTTP status errors and on exceptions.
	/// </summary>
	private ApiClient(Shard Shard, ApiClientToken AccessToken, bool Quick)
	{
		this.Shard = Shard;
		this.AccessToken = AccessToken;

		var sender = HttpRequestMessageSenders.SendUsingHttpClient(HttpClientFactory.Create());

		if (!Quick)
			sender = HttpRequestMessageSenders.SendUsingHttpClient()
						.RetryOnHttpStatusErrors()
						.RetryOnException();

		var builder = new HttpRequestMessageBuilder()
						.ActionAuthorization(ActionAuthorizationAsync)
						.AcceptJson();

		MessageSender = sender;
		MessageBuilder = builder;

		SignatureRequests = new SignatureRequestEndpoint { ApiClient = this };
		Templates = new TemplateEndpoint { ApiClient = this };
		Users = new UserEndpoint { ApiClient = this };

		Endpoints = [SignatureRequests, Templates, Users];
	}

	/// <summary>
	/// Runs for each built request. Access tokens go out as a Bearer header. Service tokens go out
	/// as Basic auth with the token as user name and an empty password, hence the trailing colon.
	/// Other token types add no header.
	/// </summary>
	async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
	{
		switch (AccessToken)
		{
			case AccessApiClientToken x:
				Input.AddAuthorizationBearer(x.AccessToken);
				break;

			case ServiceApiClientToken x:
				var tokenso = Base64Encoding.EncodeStringAsString(x.ServiceToken + ":");
				Input.AddAuthorizationBasic(tokenso);
				break;
		}
	}

	public static Task<ApiClient> FromAccessTokenAsync(Shard
		Shard,
		string AccessToken,
		CancellationToken Token)
	{
		var token = new AccessApiClientToken { AccessToken = AccessToken };

		return FromTokenAsync(Shard, token, Token);
	}

	public static Task<ApiClient> FromServiceTokenAsync(Shard
		Shard,
		string BasicToken,
		CancellationToken Token)
	{
		var token = new ServiceApiClientToken
		{
			ServiceToken = BasicToken,
		};

		return FromTokenAsync(Shard, token, Token);
	}

	public static async Task<ApiClient> FromTokenAsync(Shard
		Shard,
		ApiClientToken
		?ApiClientToken,
		CancellationToken Token)
	{
		// Stays null when the shard or token is missing or invalid, when the user lookup returns
		// null, or when any exception is thrown, since exceptions are swallowed.
		ApiClient ret = null;

		if (Shard is { })
		{
			if (ApiClientToken?.IsValid() == true)
			{
				try
				{
					var tmpo = new ApiClient(Shard, ApiClientToken, Quick: true);
					var userso = await tmpo.Users.GetCurrentUserAsync(Token).DefaultAwait();

					if (userso is { })
					{
						ret = new ApiClient(Shard, ApiClientToken);
					}
				}
				catch (Exception e)
				{
					e.Ignore();
				}
			}
		}

		return ret;
	}
}

#nullable enable
