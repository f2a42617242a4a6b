using System.Net.Http;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

/// <summary>
/// Endpoint to access notes.
/// </summary>
public class NoteFileEndpoint : Endpoint
{
	/// <summary>
	/// Gets a note file and data.
	/// </summary>
	/// <param name="Id">Note ID.</param>
	/// <param name="Token">Cancellation token.</param>
	/// <returns>
	/// Data object with the note file and data, or null if not found.
	/// </returns>
	/// <exception cref="ConnectivityException">If there is a connectivity error.</exception>
	/// <exception cref="LexWorkplaceStatusException">If there is a status error.</exception>
	public Task<NoteFileJson?> GetAsync(long Id, CancellationToken Token = default)
	{
		// Unwraps the server response to the note data, giving null when the note is not found.
		return GetResponseAsync(Id, Token).AsDataAsync();
	}

	/// <summary>
	/// Gets a note file and data.
	/// </summary>
	/// <param name="Id">Note ID.</param>
	/// <param name="Token">Cancellation token.</param>
	/// <returns>
	/// Server response object with the note file and data, or null if not found.
	/// </returns>
	/// <exception cref="ConnectivityException">If there is a connectivity error.</exception>
	/// <exception cref="LexWorkplaceStatusException">If there is a status error.</exception>
	public async Task<ItemResponseJson<NoteFileJson>?> GetResponseAsync(long Id,
		CancellationToken Token = default)
	{
		// Unlike the email download, the note Id cannot be null, so a request is always sent.
		string ResourceUri = ApiClient.Shard.ApiHost.AbsoluteUri(x45, (x47, $"{Id}"));

		IHttpRequestMessageBuilder Builder = ApiClient.AuthenticatedBuilder
			.HttpGet()
			.Uri(ResourceUri);

		// Null stands for "not found"; connectivity and status failures are thrown as exceptions.
		return await AcceptItemResponseAsync<NoteFileJson>(ApiClient.DefaultSender, Builder, Token);
	}
}
