/*
 * Looks up an access token by sending a GET to the shard's token host, with the token as a query
 * parameter, and reading the reply as TokenInfoJson. The first two overloads only wrap a default
 * or given HttpClient into a sender and pass it to the third, which builds and sends the request.
 */
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Google.Endpoints;

public static class TokenInfoEndpoint
{
	const string AccessTokenParameterKey   = "access_token";

	public static Task<TokenInfoJson> GetAsync( this Shard This, string AccessToken, CancellationToken Token = default )
		=> This.GetAsync( HttpRequestMessageSenders.SendUsingHttpClient(), AccessToken, Token );

	public static Task<TokenInfoJson> GetAsync( this Shard This, HttpClient HttpClient, string AccessToken, CancellationToken Token = default )
		=> This.GetAsync( HttpRequestMessageSenders.SendUsingHttpClient( HttpClient ), AccessToken, Token );

	public static async Task<TokenInfoJson> GetAsync( this Shard This, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, string AccessToken, CancellationToken Token = default )
	{
		var ApiUrl = This.TokenHost.AbsoluteUri( EndpointUris.TokenInfo, new[] { (AccessTokenParameterKey, AccessToken) } );

		var RequestMessageBuilder = HttpRequestMessageBuilders.Default.HttpGet().Uri( ApiUrl );

		// The reply is read as JSON into TokenInfoJson, and this method adds no status check of
		// its own.
		return await Sender.AcceptJsonAsync<TokenInfoJson>( RequestMessageBuilder, Token );
	}
}
