using System.Net;

namespace UniversalMigrator.Connectivity.LeapDesktop;

/// <summary>
/// Base of the service's REST endpoints: each belongs to one signed-in <see cref="ApiClient"/>,
/// builds its addresses on the hosts of the client's shard and environment, and reads the answers
/// through the client's authenticated builder and senders.
/// </summary>
public abstract class Endpoint : DisplayClass, IApiEndpoint
{
	public ApiClient ApiClient { get; init; }

	IApiClient IApiEndpoint.ApiClient => ApiClient;

	/// <summary>
	/// A host and a path joined by one "/", whether or not the host ends with one or the path
	/// starts with one, e.g. "https://host/Services" and "/RateClasses" give
	/// "https://host/Services/RateClasses".
	/// </summary>
	protected static string JoinUri(string Host, string Path)
		=> $"{(Host ?? string.Empty).Trim().TrimEnd('/')}/{(Path ?? string.Empty).TrimStart('/')}";

	protected string AccountingUri(string Path) => JoinUri(ApiClient.ShardEnviroment.Host_Accounting, Path);

	protected string DocumentsUri(string Path) => JoinUri(ApiClient.ShardEnviroment.Host_Documents, Path);

	protected string InvoicesUri(string Path) => JoinUri(ApiClient.ShardEnviroment.Host_Invoices, Path);

	protected string OptionsUri(string Path) => JoinUri(ApiClient.ShardEnviroment.Host_Invoices_Options, Path);

	protected string ReportingUri(string Path) => JoinUri(ApiClient.ShardEnviroment.Host_Reporting, Path);

	protected string LoginUri(string Path) => JoinUri(ApiClient.Shard.Host_Login, Path);

	protected string DesignUri(string Path) => JoinUri(ApiClient.Shard.Host_Design, Path);

	protected string ConflictReportUri(string Path) => JoinUri(ApiClient.Shard.Host_ConflictReport, Path);

	/// <summary>
	/// Design content of one region lies below the region's name on the design host, e.g. region
	/// "usa" and "VALUE" give "{design host}/usa/VALUE".
	/// </summary>
	protected string DesignRegionUri(string? Path, string Region) => DesignUri(JoinUri(Region, Path ?? string.Empty));

	/// <summary>
	/// An authenticated GET of the address, read as JSON.
	/// </summary>
	protected Task<T?> GetJsonAsync<T>(string Uri, CancellationToken Token = default)
		=> GetJsonAsync<T>(ApiClient.AuthenticatedBuilder.HttpGet().Uri(Uri).AcceptJson(), Token);

	/// <summary>
	/// Sends the request through the client's retrying sender and reads the answer as JSON; an
	/// empty answer gives default, and a status that is not a success throws
	/// <see cref="InvalidStatusCodeException"/>.
	/// </summary>
	protected async Task<T?> GetJsonAsync<T>(IHttpRequestMessageBuilder Request, CancellationToken Token = default)
	{
		var Text = await GetStringAsync(Request, Token);
		return Text.IsBlank() ? default : ConfiguredJsonSerializers.Default.Deserialize<T>(Text);
	}

	/// <summary>
	/// Sends the request through the client's retrying sender and gives the answer's text; a
	/// status that is not a success throws <see cref="InvalidStatusCodeException"/>.
	/// </summary>
	protected async Task<string?> GetStringAsync(IHttpRequestMessageBuilder Request, CancellationToken Token = default)
	{
		using var Response = await ApiClient.DefaultSender.SendAsync(Request, Token);
		if (!Response.IsSuccessStatusCode)
			throw new InvalidStatusCodeException(Response.StatusCode);

		return await Response.Content.ReadAsStringAsync(Token);
	}

	/// <summary>
	/// Sends the request through the given sender and keeps a successful answer's body in a
	/// temporary file; any other answer gives null.
	/// </summary>
	protected static async Task<TemporaryFile?> GetFileAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Request, CancellationToken Token = default)
	{
		using var Response = await Sender.SendAsync(Request, Token);
		return await Response.ReadSuccessAsTemporaryFileAsync(Token);
	}
}
