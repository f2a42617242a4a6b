namespace UniversalMigrator.Connectivity.CloudLex;

public partial class DocumentFileEndpoint : Endpoint<DocumentFileJson>
{
	/// <summary>
	/// Perform a query that retrieves all Document Files, paginated.
	/// </summary>
	public ConcurrentPageWalker<DocumentFileJson> GetQueryAsync()
		=> new()
		{
			GetPageAsync = async (x) => new()
			{
				Values = await GetPageAsync(x.Page, x.PageSize, x.Token)
			},
		};

	/// <summary>
	/// Retrieves up to the given number of Document Files. If there are fewer total, return them all.
	/// </summary>
	/// <returns><see cref="ImmutableArray.IsDefaultOrEmpty" /> if no documents were found.</returns>
	public async Task<ImmutableArray<DocumentFileJson>?> GetPageAsync(long Page, long PageSize, CancellationToken Token = default)
	{
		// Expand and pre-equal both take the same key value. Pages are counted from one, so Page +
		// 1 is sent.
		var values = new[]
		{
			(GetExpandParamTag, GetKeyParam),
			(GetPreequalParamTag, GetKeyParam),
			(PagingPageTag, $"{Page + 1}"),
			(PagingSizeTag, $"{PageSize}"),
		};

		var uri = ApiClient.Shard.ApiHost2.AbsoluteUri($"/v1/document", values);
		// The response is wrapped in DocumentListResponseJson, a different wrapper from the
		// contact list's.
		var result = await GetJsonAsync<DocumentListResponseJson<DocumentFileJson>>(ApiClient.DefaultSender, uri, Token);

		// Returns null when the response is null. An empty page can end the walk.
		return result?.Data;
	}
}
