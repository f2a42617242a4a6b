using System.Net.Http;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

/// <summary>
/// Endpoint to access note folders.
/// </summary>
public class NoteFolderEndpoint : BaseFolderEndpoint<NoteFolderDataJson>
{
	/// <summary>
	/// Gets info about a matter notes root folder.
	/// </summary>
	/// <param name="MatterId">Matter ID.</param>
	/// <param name="Token">Cancellation token.</param>
	/// <returns>
	/// Meta data object with the notes root folder, or null if not found.
	/// </returns>
	/// <exception cref="ConnectivityException">If there is a connectivity error.</exception>
	/// <exception cref="LexWorkplaceStatusException">If there is a status error.</exception>
	public Task<NoteFolderDataJson?> ListMatterRootAsync(long MatterId, CancellationToken Token = default)
	{
		// Same shared listing as the email folders, started from the root folder name for notes.
		return ListAsync(MatterId, x57, Token);
	}

	/// <inheritdoc/>
	protected override async Task<ItemResponseJson<NoteFolderDataJson>?> ListInternalResponseAsync(long MatterId,
		string? Folder, CancellationToken Token)
	{
		// Uses the same matter and folder segment keys and default folder as the email folders;
		// only the resource path differs.
		string ResourceUri = ApiClient.Shard.ApiHost.AbsoluteUri(x58, (x32, $"{MatterId}"), (x33, Folder ?? x34));

		IHttpRequestMessageBuilder Builder = ApiClient.AuthenticatedBuilder
			.HttpGet()
			.Uri(ResourceUri);

		// Returns null when the folder is not found, matching the email folder endpoint.
		return await AcceptItemResponseAsync<NoteFolderDataJson>(ApiClient.DefaultSender, Builder, Token);
	}
}
