/*
 * Wraps authenticated calls to the Dropbox API for one app and token. The constructor starts a
 * token refresh service unless one is passed in, and sets up a request builder that adds a bearer
 * token, scope headers and a JSON accept header to each request. The verb helpers all go through
 * SendAsync, which serializes the content, sends it with the chosen sender and deserializes the
 * body. The factory methods check a token by fetching the current user before returning a client.
 * WithAdmin, WithUser and WithRoot return clones that share the token service and senders but
 * carry different scope headers.
 */
using System;
using System.Collections.Immutable;
using System.Dynamic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.DropBox;

namespace UniversalMigrator.Connectivity.DropBox;

public class ApiClient : DisplayClass
{
	public Shard Shard { get; }
	public Application Application { get; }
	/// <summary>
	/// Read from the refresh service on each access, so the value changes as tokens are refreshed.
	/// </summary>
	public ApiClientToken? AccessToken => TokenRefreshService.CurrentValue;

	/// <summary>
	/// Shared by a client and every clone made by Clone, so one refresh serves all scoped copies.
	/// </summary>
	private ApiClientTokenRefreshService TokenRefreshService { get; }

	public IHttpRequestMessageBuilder MessageBuilder { get; }
	/// <summary>
	/// In clients built by FromAccessTokenAsync, DefaultSender is the retrying sender and
	/// QuickSender is the plain one over the same HttpClient.
	/// </summary>
	public IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }
	public IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender { get; }

	/// <summary>
	/// Lists all nine endpoint objects created in the constructor.
	/// </summary>
	protected ImmutableArray<object> Endpoints { get; }

	public BlobEndpoint Blobs { get; }
	public FolderEndpoint Folders { get; init; }
	public GroupEndpoint Groups { get; }
	public GroupMemberEndpoint GroupMembers { get; }
	public NamespaceEndpoint Namespaces { get; }
	public TeamEndpoint Teams { get; }
	public TeamMemberEndpoint TeamMembers { get; }
	public UserEndpoint Users { get; }
	public VersionEndpoint Versions { get; }

	/// <summary>
	/// Set only on clones by the With* methods; a null or blank value means the matching header is
	/// left off.
	/// </summary>
	private string? Scope_Admin { get; set; }
	private string? Scope_User { get; set; }
	private string? Scope_Root { get; set; }

	private ApiClient(Shard Shard, Application Application, ApiClientToken ApiClientToken, ApiClientTokenRefreshService? TokenRefreshService, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender)
	{
		this.Shard = Shard;
		this.Application = Application;

		// A new service is created and started only when none is passed in; Clone passes the
		// existing one, so cloning starts no second refresher.
		if (TokenRefreshService == null)
		{
			TokenRefreshService = new(this, ApiClientToken);
			TokenRefreshService.Start();
		}
		this.TokenRefreshService = TokenRefreshService;

		// The actions are bound to this instance, so they use this client's token service and
		// scope values.
		var MessageBuilder = new HttpRequestMessageBuilder()
			.ActionAuthorization(ActionAuthorizationAsync)
			.Action(ApplyCustomHeadersAsync)
			.AcceptJson();

		this.DefaultSender = DefaultSender;
		this.QuickSender = QuickSender;
		this.MessageBuilder = MessageBuilder;

		// Each endpoint holds a reference back to this client, so calls made through a clone's
		// endpoints carry the clone's scope headers.
		Blobs = new() { ApiClient = this };
		Folders = new() { ApiClient = this };
		Groups = new() { ApiClient = this };
		GroupMembers = new() { ApiClient = this };
		Namespaces = new() { ApiClient = this };
		Teams = new() { ApiClient = this };
		TeamMembers = new() { ApiClient = this };
		Users = new() { ApiClient = this };
		Versions = new() { ApiClient = this };

		Endpoints = [Blobs, Folders, Groups, GroupMembers, Namespaces, Teams, TeamMembers, Users, Versions, ];
	}

	/// <summary>
	/// Each scope header is added only when its value is not blank. WithAdmin and WithUser clear
	/// each other, so at most one of the first two headers is sent. The root id is placed unescaped
	/// inside a small JSON tag object: a root of "ns1" gives {".tag":"root","root":"ns1"}.
	/// </summary>
	private async Task ApplyCustomHeadersAsync(HttpRequestMessage Message, CancellationToken Token)
	{
		const string HEADER_ADMIN = "Dropbox-API-Select-Admin";
		const string HEADER_USER = "Dropbox-API-Select-User";
		const string HEADER_ROOT = "Dropbox-API-Path-Root";

		if (Scope_Admin.IsNotBlank())
		{
			Message.Headers.Add(HEADER_ADMIN, Scope_Admin);
		}
		if (Scope_User.IsNotBlank())
		{
			Message.Headers.Add(HEADER_USER, Scope_User);
		}
		if (Scope_Root.IsNotBlank())
		{
			//https://github.com/dropbox/dropbox-sdk-go-unofficial/issues/101#issuecomment-881820406
			Message.Headers.Add(HEADER_ROOT, @"{"".tag"":""root"",""root"":""" + Scope_Root + @"""}");//For root
		}
	}

	/// <summary>
	/// Waits for a token from the refresh service, sets it as the bearer header, and disposes the
	/// token handle when the method ends.
	/// </summary>
	private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
	{
		using var token = await TokenRefreshService.GetTokenAsync(Token).DefaultAwait();
		Input.AddAuthorizationBearer(token.Value.Access_Token);
	}

	/// <summary>
	/// GET and DELETE send null content, while PUT, PATCH and POST pass their object on to the JSON
	/// body.
	/// </summary>
	public Task<TJson> GetAsync<TJson>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, string Uri, CancellationToken Token = default) where TJson : class
		=> SendAsync<TJson>(Sender, HttpMethod.Get, Uri, null, Token);

	public Task<TJson> PutAsync<TJson>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, string Uri, object? Content, CancellationToken Token = default) where TJson : class
		=> SendAsync<TJson>(Sender, HttpMethod.Put, Uri, Content, Token);

	public Task<TJson> PatchAsync<TJson>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, string Uri, object? Content, CancellationToken Token = default) where TJson : class
		=> SendAsync<TJson>(Sender, HttpMethod.Patch, Uri, Content, Token);

	public Task<TJson> PostAsync<TJson>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, string Uri, object? Argument, CancellationToken Token = default) where TJson : class
		=> SendAsync<TJson>(Sender, HttpMethod.Post, Uri, Argument, Token);

	public Task<TJson> DeleteAsync<TJson>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, string Uri, CancellationToken Token = default) where TJson : class
		=> SendAsync<TJson>(Sender, HttpMethod.Delete, Uri, null, Token);

	/// <summary>
	/// Reads the whole response body as a string and deserializes it with the default serializer
	/// into TJson.
	/// </summary>
	public async Task<TJson> SendAsync<TJson>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Message, CancellationToken Token = default)
	{
		var response = await SendAsync(Sender, Message, Token).DefaultAwait();
		var json = await response.Content.ReadAsStringAsync(Token).DefaultAwait();
		return ConfiguredJsonSerializers.Default.Deserialize<TJson>(json);
	}
	/// <summary>
	/// Returns the raw response, for callers that need headers or the status instead of a parsed
	/// body.
	/// </summary>
	public async Task<HttpResponseMessage> SendAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Message, CancellationToken Token = default) => await Sender.SendAsync(Message, Token).DefaultAwait();

	public Task<TJson> SendAsync<TJson>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, HttpMethod Method, string Uri, object? Content, CancellationToken Token = default)
	{
		// Content wrapped as an ExpandoObject by CustomContent is unwrapped, so its dynamic
		// members are serialized instead of the wrapper; any other content is used as given.
		if (CustomContent.GetContent<ExpandoObject>(Content) is { } ex)
		{
			Content = ex;
		}

		var message = MessageBuilder
			.HttpMethod(Method)
			.Uri(Uri)
			.JsonContent(Content, ConfiguredJsonSerializers.Default);

		return SendAsync<TJson>(Sender, message, Token);
	}

	/// <summary>
	/// Both senders share one HttpClient; Reliable adds retries on HTTP status errors and on
	/// exceptions, and Fast does not.
	/// </summary>
	private static void CreateSenders(out IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Fast, out IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Reliable)
	{
		var cli = HttpClientFactory.Create();

		Fast = cli.SendUsingHttpClient();
		Reliable = cli.SendUsingHttpClient().RetryOnHttpStatusErrors().RetryOnException();
	}

	/// <summary>
	/// Returns null instead of throwing when the inputs are invalid, when the current-user call
	/// fails or throws, or when the account id is blank. The probe client uses Fast for both
	/// senders, so a bad token fails without retries.
	/// </summary>
	public static async Task<ApiClient?> FromAccessTokenAsync(Application App, ApiClientToken AccessToken, CancellationToken Token = default)
	{
		ApiClient? ret = null;

		try
		{
			CreateSenders(out var Fast, out var Reliable);

			if (FromAccessToken(App, AccessToken, Fast, Fast) is { } t)
			{
				try
				{
					if (ret == null)
					{
						// This probe call proves the token works before the lasting client is
						// built.
						var account_id = (await t.Users.GetCurrentUserAsync(Token).DefaultAwait())?.Account_Id;

						if (account_id != null && account_id.IsNotBlank())
						{
							//not quick, since we expect to use it for a while
							ret = FromAccessToken(App, AccessToken, Reliable, Fast);
						}
					}
				}
				catch (Exception ex)
				{
					ex.Ignore();
				}
			}
		}
		catch (Exception ex)
		{
			ex.Ignore();
		}

		return ret;
	}
	/// <summary>
	/// Returns null when App is null, the access token is null or blank, or either sender is null.
	/// </summary>
	private static ApiClient? FromAccessToken(Application? App, ApiClientToken? AccessToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender)
	{
		ApiClient? ret = null;

		if (App != null && AccessToken?.Access_Token is { } ac && ac.IsNotBlank() && DefaultSender != null && QuickSender != null)
		{
			ret = new ApiClient(App.Shard, App, AccessToken, null, DefaultSender, QuickSender);
		}

		return ret;
	}

	/// <summary>
	/// Uses the redirect URI stored on the app.
	/// </summary>
	public static Task<ApiClient?> FromAuthCodeAsync(Application App, string Code, CancellationToken Token = default) => FromAuthCodeAsync(App, Code, App?.RedirectUri, Token);
	public static async Task<ApiClient?> FromAuthCodeAsync(Application App, string Code, string? RedirectUri, CancellationToken Token = default)
	{
		// Exceptions from the code exchange are not caught here, unlike those raised inside
		// FromAccessTokenAsync.
		var accessToken = await AuthorizationEndpoint.GetAuthorizationResponseAsync(App, Code, RedirectUri, Token).DefaultAwait();

		return await FromAccessTokenAsync(App, accessToken, Token).DefaultAwait();
	}

	/// <summary>
	/// The constructor builds a fresh request builder and endpoint set for the clone, while the
	/// shard, app, senders, refresh service and all three scopes carry over.
	/// </summary>
	private ApiClient Clone() => new(Shard, Application, AccessToken, TokenRefreshService, DefaultSender, QuickSender)
	{
		Scope_Admin = Scope_Admin,
		Scope_User = Scope_User,
		Scope_Root = Scope_Root,
	};

	public ApiClient? WithAdmin(TeamMemberJson? User) => WithAdmin(User?.Team_Member_Id);
	/// <summary>
	/// Clears the user scope and keeps the root scope; a blank id gives null and leaves this client
	/// unchanged.
	/// </summary>
	public ApiClient? WithAdmin(string? TeamMemberId)
	{
		ApiClient? ret = null;

		if (TeamMemberId.IsNotBlank())
		{
			ret = Clone();
			ret.Scope_Admin = TeamMemberId;
			ret.Scope_User = null;
		}

		return ret;
	}

	public ApiClient? WithUser(TeamMemberJson? User) => WithUser(User?.Team_Member_Id);
	/// <summary>
	/// Clears the admin scope and keeps the root scope; a blank id gives null.
	/// </summary>
	public ApiClient? WithUser(string? TeamMemberId)
	{
		ApiClient? ret = null;

		if (TeamMemberId.IsNotBlank())
		{
			ret = Clone();
			ret.Scope_Admin = null;
			ret.Scope_User = TeamMemberId;
		}

		return ret;
	}

	public ApiClient? WithRoot(FileSystemEntryJson? Folder) => WithRoot(Folder?.Id);
	/// <summary>
	/// Leaves the admin and user scopes as they are, so WithUser("u").WithRoot("r") sends both the
	/// user and root headers.
	/// </summary>
	public ApiClient? WithRoot(string? FolderId)
	{
		ApiClient? ret = null;

		if (FolderId.IsNotBlank())
		{
			ret = Clone();
			ret.Scope_Root = FolderId;
		}

		return ret;
	}
}
