namespace UniversalMigrator.Connectivity.MerusCase;

/// <summary>
/// The signed-in user.
/// </summary>
public class UserItemEndpoint : Endpoint
{
	public Task<UserItemJson?> GetCurrentUserAsync(CancellationToken Token = default)
		=> GetJsonAsync<UserItemJson>(AbsoluteUri(), Token);
}

/// <summary>
/// One e-mail message, by its list id or by its message id within a matter.
/// </summary>
public class CommunicationItemEndpoint : ItemEndpoint<CommunicationItemJson>
{
	/// <summary>
	/// Never throws: a message that cannot be read gives its error in place of the record.
	/// </summary>
	public async Task<TryGetResult<CommunicationItemJson>?> TryGetAsync(string MessageId, long? CaseFileId, CancellationToken Token = default)
	{
		TryGetResult<CommunicationItemJson>? ret = null;
		try
		{
			var Query = CaseFileId is { } Id ? new[] { (ApiQueryKeys.Case_File_Id, $"{Id}") } : [];
			ret = new(await GetJsonAsync<CommunicationItemJson>(AbsoluteUri(MessageId, Query), Token).DefaultAwait(), null);
		}
		catch (Exception ex)
		{
			ret = new(null, ex);
		}
		return ret;
	}
}

/// <summary>
/// One page of the contacts that a search text finds.
/// </summary>
public class ContactSearchEndpoint : Endpoint
{
	public required string Parameters { get; init; }

	/// <summary>
	/// Null when the search cannot be read.
	/// </summary>
	public async Task<ContactSearchResponseJson?> SearchAsync(CancellationToken Token = default)
	{
		ContactSearchResponseJson? ret = null;
		try
		{
			ret = await GetJsonAsync<ContactSearchResponseJson>(AbsoluteUri(null, (ApiQueryKeys.Search, Parameters)), Token).DefaultAwait();
		}
		catch (Exception ex)
		{
			ex.Ignore();
		}
		return ret;
	}
}

/// <summary>
/// The content of a document or the printed form of an invoice.
/// </summary>
public class DownloadEndpoint : Endpoint
{
	/// <summary>
	/// The file in a temporary place; null when the reply is not a success.
	/// </summary>
	public async Task<TemporaryFile?> DownloadAsync(string Id, CancellationToken Token = default)
	{
		using var Response = await ApiClient.SendAsync(ApiClient.Builder.HttpGet().Uri(AbsoluteUri(Id)), Token).DefaultAwait();
		return await Response.ReadSuccessAsTemporaryFileAsync(Token).DefaultAwait();
	}
}
