/*
 * Creates an authenticated client for a REST API. The static factory posts credentials, reads back
 * a token, and checks that token by listing vaults with a sender that has no retries, so bad
 * credentials fail at once. It then returns a new client that uses a retrying sender. Each
 * endpoint object shares the client's shard, sender, and a request builder that attaches the token
 * header. Any failure while authenticating makes the factory return null instead of throwing.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.MFiles.Endpoints;

namespace UniversalMigrator.Connectivity.MFiles;

public class ApiClient : DisplayClass
{
	public Shard Shard { get; }
	public ApiClientToken AccessToken { get; }
	public IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender { get; }
	public IHttpRequestMessageBuilder AuthenticatedBuilder { get; }

	public FileEndpoint File { get; }
	public ObjectEndpoint Object { get; }
	public ObjectDefinitionEndpoint ObjectDefinition { get; }
	public PropertyDefinitionEndpoint PropertyDefinition { get; }
	public UserEndpoint User { get; }
	public ValueListEndpoint ValueList { get; }
	public ValueListItemEndpoint ValueListItem { get; }
	public VaultEndpoint Vault { get; }

	public ApiClient(Shard Shard, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, ApiClientToken AccessToken)
	{
		this.Shard = Shard;
		this.Sender = Sender;
		this.AccessToken = AccessToken;

		// Derives the builder from the default one with ActionAuthorizationAsync hooked in, so
		// messages built from it carry the token header.
		AuthenticatedBuilder = HttpRequestMessageBuilders.Default.ActionAuthorization(ActionAuthorizationAsync);

		File = new() { ApiClient = this, Shard = Shard, Sender = Sender, Builder = AuthenticatedBuilder };
		Object = new() { ApiClient = this, Shard = Shard, Sender = Sender, Builder = AuthenticatedBuilder };
		ObjectDefinition = new() { ApiClient = this, Shard = Shard, Sender = Sender, Builder = AuthenticatedBuilder };
		PropertyDefinition = new() { ApiClient = this, Shard = Shard, Sender = Sender, Builder = AuthenticatedBuilder };
		User = new() { ApiClient = this, Shard = Shard, Sender = Sender, Builder = AuthenticatedBuilder };
		ValueList = new() { ApiClient = this, Shard = Shard, Sender = Sender, Builder = AuthenticatedBuilder };
		ValueListItem = new() { ApiClient = this, Shard = Shard, Sender = Sender, Builder = AuthenticatedBuilder };
		Vault = new() { ApiClient = this, Shard = Shard, Sender = Sender, Builder = AuthenticatedBuilder };

		// Gathers the eight endpoint objects as plain objects, in the same order as the properties
		// above, so they can be enumerated together.
		Endpoints = [File, Object, ObjectDefinition, PropertyDefinition, User, ValueList, ValueListItem, Vault];
	}

	/// <summary>
	/// Adds the token value under the X-Authentication header; nothing in the method awaits, so it
	/// completes synchronously.
	/// </summary>
	private async Task ActionAuthorizationAsync(HttpRequestMessage Message, CancellationToken Token)
	{
		Message.Headers.Add("X-Authentication", AccessToken.Value);
	}

	public System.Collections.Immutable.ImmutableArray<object> Endpoints { get; }

	/// <summary>
	/// Wraps the user name and password in an AuthenticationRequest and defers to
	/// AuthenticateAsync, so it shares that method's null-on-failure result.
	/// </summary>
	public static Task<ApiClient?> FromUserAsync(Shard Shard, string UserName, string Password, CancellationToken Token = default)
	{
		AuthenticationRequest Request = new() { UserName = UserName, Password = Password };

		return AuthenticateAsync(Shard, Request, Token);
	}

	/// <summary>
	/// Returns null when the shard or request is null, when the response has no token value, when
	/// the vault list is empty, or when an exception is caught.
	/// </summary>
	public static async Task<ApiClient?> AuthenticateAsync(Shard Shard, AuthenticationRequest Request, CancellationToken Token = default)
	{
		ApiClient? ret = null;

		if (Shard is not null && Request is not null)
		{
			try
			{
				IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender = FailFastSender();

				AuthenticationEndpoint Auth = new() { Shard = Shard, Builder = HttpRequestMessageBuilders.Default, Sender = Sender };

				AuthenticationResponseJson? Response = await Auth.AuthenticateAsync(Request, Token);

				if (Response?.Value is { } AccessTokenValue)
				{
					ApiClientToken AccessToken = new() { Value = AccessTokenValue };

					ApiClient Client = new(Shard, Sender, AccessToken);

					// Listing vaults with the new token proves the token is accepted; if the list
					// is empty, ret stays null.
					VaultJson? Vault = (await Client.Vault.ListAsync(Token))
						.FirstOrDefault();

					if (Vault is not null)
					{
						// Builds a fresh client rather than returning the probe client, so later
						// calls go through the retrying sender.
						ret = new ApiClient(Shard, ReliableSender(), AccessToken);
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions are caught here, including ApiException from non-success responses,
				// so ret stays null and the caller sees only a null result.
				ex.Ignore();
			}
		}

		return ret;
	}

	/// <summary>
	/// Wraps the plain HttpClient sender so it retries both on HTTP error statuses and on thrown
	/// exceptions.
	/// </summary>
	private static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> ReliableSender()
	{
		return HttpRequestMessageSenders.SendUsingHttpClient()
			.RetryOnHttpStatusErrors()
			.RetryOnException();
	}
	/// <summary>
	/// Sends each request once with no retry, which is used while credentials are being checked.
	/// </summary>
	private static IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> FailFastSender()
	{
		return HttpRequestMessageSenders.SendUsingHttpClient();
	}
}
