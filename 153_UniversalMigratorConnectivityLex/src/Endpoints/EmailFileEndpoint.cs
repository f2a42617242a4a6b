using System.Net.Http;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

/// <summary>
/// Endpoint to access email files.
/// </summary>
public class EmailFileEndpoint : Endpoint
{
	/// <summary>
	/// Gets a temporary binary file.
	/// </summary>
	/// <param name="EmailId">The Lex Id of the email.</param>
	/// <param name="Token">Cancellation token.</param>
	/// <returns>A temporary file, or null if not found.</returns>
	/// <exception cref="ConnectivityException">If there is a connectivity error.</exception>
	/// <exception cref="LexWorkplaceStatusException">If there is a status error.</exception>
	public async Task<TemporaryFile> DownloadAsync(long? EmailId, CancellationToken Token = default)
	{
		// A null email Id or a missing download record still reaches the download call, with a
		// null URL.
		EmailVersionDownloadJson? DownloadUri = await GetDownloadUriAsync(EmailId, Token);
		// The file comes from the URL the server returned, not from the API host, so it takes a
		// second request.
		return await DownloadUriAsync(DownloadUri?.Url, Token);
	}

	/// <summary>
	/// Gets the download URI for a binary email
	/// </summary>
	/// <param name="EmailId">The Lex Id of the email.</param>
	/// <param name="Token">Cancellation token.</param>
	/// <returns>
	/// JSON object with the download URI, or null if not found.
	/// </returns>
	/// <exception cref="ConnectivityException">If there is a connectivity error.</exception>
	/// <exception cref="LexWorkplaceStatusException">If there is a status error.</exception>
	public Task<EmailVersionDownloadJson?> GetDownloadUriAsync(long? EmailId, CancellationToken Token = default)
	{
		// Unwraps the server response to its data, keeping null when the email Id was null or the
		// item was not found.
		return GetDownloadUriResponseAsync(EmailId, Token).AsDataAsync();
	}

	/// <summary>
	/// Gets the download URI for a binary email
	/// </summary>
	/// <param name="EmailId">The Lex Id of the email.</param>
	/// <param name="Token">Cancellation token.</param>
	/// <returns>
	/// Server response object with the download URI, or null if not found.
	/// </returns>
	/// <exception cref="ConnectivityException">If there is a connectivity error.</exception>
	/// <exception cref="LexWorkplaceStatusException">If there is a status error.</exception>
	public async Task<ItemResponseJson<EmailVersionDownloadJson>?> GetDownloadUriResponseAsync(long? EmailId,
		CancellationToken Token = default)
	{
		// Stays null when no Id is given, so callers get "not found" without any request being
		// sent.
		ItemResponseJson<EmailVersionDownloadJson>? Result = null;

		if (EmailId.HasValue)
		{
			// The email Id is put into the resource path as its plain decimal text.
			string ResourceUri = ApiClient.Shard.ApiHost.AbsoluteUri(x24, (x26, $"{EmailId}"));

			IHttpRequestMessageBuilder Builder = ApiClient.AuthenticatedBuilder
				.HttpGet()
				.Uri(ResourceUri);

			// Sent with the authenticated builder and the default sender, like the other endpoints
			// here.
			Result = await AcceptItemResponseAsync<EmailVersionDownloadJson>(ApiClient.DefaultSender, Builder, Token);
		}

		return Result;
	}
}
