/*
 * Client for the Cal API that attaches a token to outgoing requests and exposes endpoint objects,
 * each holding a reference back to this client. The authorization step of AuthenticatedBuilder
 * asks the token refresh service for a token and applies it, so each request built from it carries
 * the token the service holds at send time. The factory methods first check a token by fetching
 * the current user through a non-retrying client with auto refresh off. Only when that check
 * returns an Id do they build the client they return, with a retrying default sender, the fast
 * sender as QuickSender, and auto refresh on. An authorization code is first exchanged for a
 * token, with the redirect URI taken from the application when it has one.
 */
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Message;
using System.Text.Json;
using Localization;

namespace UniversalMigrator.Connectivity.Cal;

public class ApiClient : DisplayClass
{
	public Shard                                             Shard            { get; }
	public Application                                       Application      { get; }
	/// <summary>
	/// Read through the refresh service on each access, so the value can change after a refresh;
	/// callers should not keep a copy.
	/// </summary>
	public ApiClientToken                                    AccessToken      => TokenRefreshService.CurrentValue;
	public IHttpRequestMessageBuilder                        AuthenticatedBuilder { get; }
	public IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }
	public IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender   { get; }

	public GetMyUserEndpoint                                 GetMyUser        { get; }
	public ListMyBookingEndpoint                             ListMyBooking    { get; }
	public ListMyEventTypeEndpoint                           ListMyEventType  { get; }
	/// <summary>
	/// Builds a new endpoint on every call and does not add it to Endpoints, so GetEndpoint and
	/// TryGetEndpoint cannot find it.
	/// </summary>
	public ListOrgUserEndpoint OrgUserList(long OrgId) => new ListOrgUserEndpoint { ApiClient = this, OrgId = OrgId };

	protected   ImmutableArray<object>                       Endpoints        { get; }
	private     ApiClientTokenRefreshService TokenRefreshService { get; }
	private ApiClient(Shard Shard, Application Application, ApiClientToken AccessToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> QuickSender, Boolean AutoRefreshToken)
	{
		this.Shard       = Shard;
		this.Application = Application;
		// The builder only stores the delegate, so it can be created before TokenRefreshService is
		// assigned below; the delegate runs later, when a request is sent.
		AuthenticatedBuilder = new HttpRequestMessageBuilder()
		                              .ActionAuthorization(ActionAuthorizationAsync)
		                              .AcceptJson();
		this.DefaultSender = DefaultSender;
		this.QuickSender   = QuickSender;
		GetMyUser       = new GetMyUserEndpoint       { ApiClient = this };
		ListMyBooking   = new ListMyBookingEndpoint   { ApiClient = this };
		ListMyEventType = new ListMyEventTypeEndpoint { ApiClient = this };
		Endpoints       = [GetMyUser, ListMyBooking, ListMyEventType];
		TokenRefreshService = new ApiClientTokenRefreshService(this, AccessToken);
		// The background refresh starts only when AutoRefreshToken is true; the check client built
		// in FromAccessTokenAsync passes false.
		TokenRefreshService.StartIf(AutoRefreshToken);
	}
	/// <summary>
	/// OfType also matches derived types, and the search follows the order GetMyUser,
	/// ListMyBooking, ListMyEventType; returns null when nothing matches.
	/// </summary>
	public TEndpoint? TryGetEndpoint<TEndpoint>() where TEndpoint : Endpoint => Endpoints.OfType<TEndpoint>().FirstOrDefault();
	/// <summary>
	/// Same search as TryGetEndpoint, but First throws InvalidOperationException when no endpoint
	/// of that type exists.
	/// </summary>
	public TEndpoint GetEndpoint<TEndpoint>() where TEndpoint : Endpoint => Endpoints.OfType<TEndpoint>().First();
	private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
	{
		// The handle returned by the service is disposed when the method ends, after its token has
		// been written onto the request.
		using var AccessToken = await TokenRefreshService.GetTokenAsync(Token);
		await AccessToken.Value.ApplyToAsync(Input, Token);
	}
	/// <param name="Message">The HTTP request builder</param>
	/// <param name="Token">A token to cancel</param>
	/// <typeparam name="TJson">The output type</typeparam>
	/// <returns>The deserialized JSON response</returns>
	public async Task<TJson?> AcceptJsonAsync<TJson>(IHttpRequestMessageBuilder Message,
	                                                 CancellationToken          Token = default)
	{
		var Response = await DefaultSender.SendAsync(Message);
		var Json     = await Response.Content.ReadAsStringAsync(Token);
		// Uses the options from ApiClientSerializer: case-insensitive property names, trailing
		// commas accepted, and enums read as strings.
		return StaticJsonSerializer<ApiClientSerializer>.Instance.Deserialize<TJson>(Json);
	}
	/// <summary>
	/// Both senders share one HttpClient; Fast sends each request once, while Reliable retries on
	/// HTTP status errors and on exceptions.
	/// </summary>
	private static void CreateSenders(out IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Fast, out IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Reliable)
	{
		var Client = HttpClientFactory.Create();
		Fast = Client.SendUsingHttpClient();
		Reliable = Client.SendUsingHttpClient()
						 .RetryOnHttpStatusErrors()
						 .RetryOnException();
	}

	/// <summary>
	/// Returns null when App or AccessToken is null, when the user lookup yields no Id, or when any
	/// exception is thrown, including cancellation.
	/// </summary>
	public static async Task<ApiClient?> FromAccessTokenAsync(Application App, ApiClientToken AccessToken, CancellationToken Token = default)
	{
		ApiClient? Ret = null;
		try
		{
			CreateSenders(out var Fast, out var Reliable);
			// Uses Fast as both senders so that an invalid token fails after a single attempt
			// instead of being retried.
			var Client = FromAccessToken(App, AccessToken, Fast, Fast, false);
			if (Client is not null)
			{
				if ((await Client.GetMyUser.GetDataAsync(Token))?.Id is { } Id)
				{
					Id.Ignore();
					Ret = FromAccessToken(App, AccessToken, Reliable, Fast, true);
				}
			}
		}
		catch (Exception E)
		{
			E.Ignore();
		}
		return Ret;
	}
	/// <summary>
	/// The shard comes from App; there is no null check on App.Shard.
	/// </summary>
	private static ApiClient? FromAccessToken(Application App, ApiClientToken AccessToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> FastSender, Boolean AutoRefreshToken)
	{
		ApiClient? Ret = null;
		if (App is not null && AccessToken is not null)
			Ret = new ApiClient(App.Shard, App, AccessToken, DefaultSender, FastSender, AutoRefreshToken);
		return Ret;
	}
	/// <param name="DefaultSender">The backup sender</param>
	/// <param name="App">The application</param>
	/// <param name="Code">The authorization code</param>
	/// <param name="Token">A cancellation token</param>
	/// <returns>An instance of <see cref="ApiClient"/></returns>
	public static Task<ApiClient?> FromAuthCodeAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender,
													 Application                                                                 App,
													 String                                                                      Code,
													 CancellationToken                                                           Token = default)
		=> FromAuthCodeAsync(DefaultSender, App, Code, App.RedirectUri ?? StringTable.GetCachedString2(), Token);
	/// <param name="DefaultSender">The backup sender</param>
	/// <param name="App">The application</param>
	/// <param name="Code">The authorization code</param>
	/// <param name="RedirectUri">The redirect URI</param>
	/// <param name="Token">A cancellation token</param>
	/// <returns>An instance of <see cref="ApiClient"/></returns>
	public static async Task<ApiClient?> FromAuthCodeAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender,
														   Application                                                                 App,
														   String                                                                      Code,
															String                                                                      RedirectUri,
														   CancellationToken                                                           Token = default)
	{
		// Create returns null when the response has no usable access token; FromAccessToken then
		// returns null, so this method returns null as well.
		var OAuthAccessToken = ApiClientTokens.Create(await AuthorizationEndpoint.GetAuthorizationResponseAsync(DefaultSender, App, Code, RedirectUri, Token));
		return await FromAccessTokenAsync(App, OAuthAccessToken!, Token);
	}
	/// <summary>
	/// Gets the URI to view the input property
	/// </summary>
	/// <param name="Input">The object model</param>
	/// <returns>The URI</returns>
	public String GetViewUri(Object Input) => StringTable.GetCachedString2();
}
