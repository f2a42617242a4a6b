using System.Net.Http;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

/// <summary>
/// Endpoint to access email folders.
/// </summary>
public class EmailFolderEndpoint : BaseFolderEndpoint<EmailFolderDataJson>
{
	/// <summary>
	/// Gets info about a matter email root folder.
	/// </summary>
	/// <param name="MatterId">Matter ID.</param>
	/// <param name="Token">Cancellation token.</param>
	/// <returns>
	/// Meta data object with the email root folder, or null if not found.
	/// </returns>
	/// <exception cref="ConnectivityException">If there is a connectivity error.</exception>
	/// <exception cref="LexWorkplaceStatusException">If there is a status error.</exception>
	public Task<EmailFolderDataJson?> ListMatterRootAsync(long MatterId, CancellationToken Token = default)
	{
		// Lists the fixed root folder name of the matter through the shared folder logic in the
		// base class.
		return ListAsync(MatterId, x29, Token);
	}

	/// <summary>
	/// One e-mail folder's listing (its subfolders and e-mails), by the folder's id; null when the folder is
	/// not found.
	/// </summary>
	/// <exception cref="ConnectivityException">If there is a connectivity error.</exception>
	/// <exception cref="LexWorkplaceStatusException">If there is a status error.</exception>
	public async Task<EmailFolderDataJson?> GetAsync(long FolderId, CancellationToken Token = default)
	{
		string ResourceUri = ApiClient.Shard.ApiHost.AbsoluteUri(Requests.ApiPaths.EmailFolderGetPath, [(Requests.ApiFields.FolderIdField, $"{FolderId}")]);

		IHttpRequestMessageBuilder Builder = ApiClient.AuthenticatedBuilder
			.HttpGet()
			.Uri(ResourceUri);

		return await AcceptItemResponseAsync<EmailFolderDataJson>(ApiClient.DefaultSender, Builder, Token)
			.AsDataAsync()
			.DefaultAwait();
	}

	/// <inheritdoc/>
	protected override async Task<ItemResponseJson<EmailFolderDataJson>?> ListInternalResponseAsync(long MatterId,
		string? Folder, CancellationToken Token)
	{
		// A null folder falls back to a default path value, so the request always has a folder
		// segment; the matter Id is written as decimal text.
		string ResourceUri = ApiClient.Shard.ApiHost.AbsoluteUri(x30, (x32, $"{MatterId}"), (x33, Folder ?? x34));

		IHttpRequestMessageBuilder Builder = ApiClient.AuthenticatedBuilder
			.HttpGet()
			.Uri(ResourceUri);

		// Null means the folder was not found; connectivity and status failures are thrown
		// instead.
		return await AcceptItemResponseAsync<EmailFolderDataJson>(ApiClient.DefaultSender, Builder, Token);
	}
}
