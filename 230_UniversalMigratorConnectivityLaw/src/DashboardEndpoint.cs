/*
 * Fetches the scope's realtime page with a cookie-authenticated GET, takes the text inside the
 * body's app div from the HTML, and deserializes that text into a DashboardJson. GetAsync wraps
 * GetJsonAsync, and both pass the cancellation token down.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public class DashboardEndpoint
	: Endpoint
{
	public async Task<DashboardJson?> GetAsync(CancellationToken Token = default) => StaticJsonSerializer<ApiClientSerializer>.Instance.Deserialize<DashboardJson>(await GetJsonAsync(Token));

	public async Task<string?> GetJsonAsync(CancellationToken Token = default)
	{
		string? ret = null;

		// The request carries the user name, access token, device token and current team as
		// cookies.
		var httpRequestBuilder = Scope.Client.MessageBuilder
			.Uri(@$"{Scope.Client.BaseUri}/{Scope.Scope}/realtime")
			.HttpGet()

			.Cookie(new[]
			{
				(ApiClientTokenNames.Cookie_User_Name, Scope.Client.AccessToken.User_Name),
				(ApiClientTokenNames.Cookie_Access_Token, Scope.Client.AccessToken.Access_Token),
				(ApiClientTokenNames.Cookie_Device_Token, Scope.Client.AccessToken.Device_Token),
				(ApiClientTokenNames.Cookie_Team, Scope.Scope),
			});

		var response = await GetStringAsync(httpRequestBuilder, Token);

		var document = new HtmlAgilityPack.HtmlDocument();

		document.LoadHtml(response);

		// With no body div whose id is app, ret stays null and the method returns null.
		var node = document.DocumentNode.SelectSingleNode(@"/html/body/div[@id=""app""]")?.InnerText;

		if (node is not null)
			ret = node;

		return ret;
	}
}
