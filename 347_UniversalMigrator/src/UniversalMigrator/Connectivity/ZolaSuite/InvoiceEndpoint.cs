namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>
/// Represents a Matter invoice API endpoint.
/// </summary>
#pragma warning disable MA0048 // File name must match type name
public class InvoiceEndpoint : Endpoint
{
	/// <summary>
	/// Gets a <see cref="InvoiceJson"/> object that reflects specified Matter invoice from the platform.
	/// </summary>
	/// <param name="Id">System-wide ID number of the specified Matter invoice.</param>
	public async Task<InvoiceJson?> GetAsync(long? Id, CancellationToken Token = default)
		=> await GetContainerAsync(Id, Token) is { } container ? container.Invoice : default;

	/// <summary>
	/// Returns null without any request when Id is null.
	/// </summary>
	public async Task<InvoiceContainerJson?> GetContainerAsync(long? Id, CancellationToken Token = default)
	{
		InvoiceContainerJson? returnValue = default;

		if(Id.HasValue) {
			var path = AbsoluteUri($"misc/Docs/Download/?Id={Id.Value}");
			returnValue = await ApiClient.GetUriAsync<InvoiceContainerJson>(path, Token);
		}

		return returnValue;
	}

	/// <summary>
	/// Downloads stream of a Matter invoice from the platform in the form of a <see cref="TemporaryFile"/> object.
	/// </summary>
	/// <param name="Id">System-wide ID number of the specified invoice.</param>
	public async Task<TemporaryFile?> DownloadAsync(long Id, CancellationToken Token = default)
	{
		TemporaryFile? returnValue = default;
		// DownloadType=3 is sent as part of the first step's query, alongside the invoice Id.
		var path = AbsoluteUri($"misc/Docs/Download/?Id={Id}&DownloadType=3");
		// The first step posts and reads only the set-cookie header; that value is the cid for the
		// second request.
		var container = (await ApiClient.DefaultClient.SendAsync(HttpRequestMessageBuilders.Default.HttpPost().Uri(path), Token))
			.Headers.TryGetValue("set-cookie");

		// A blank or missing set-cookie value means no file, so the method returns null.
		if(container.IsNotBlank()) {
			var content = AbsoluteUri("misc/Docs/Download?cid=" + container);
			returnValue = await (await ApiClient.DefaultClient.SendAsync(HttpRequestMessageBuilders.Default.HttpGet().Uri(content), Token)).ReadSuccessAsTemporaryFileAsync(Token);
		}

		return returnValue;
	}
}
#pragma warning restore MA0048 // File name must match type name
