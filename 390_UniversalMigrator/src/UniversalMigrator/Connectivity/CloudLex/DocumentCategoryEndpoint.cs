/*
 * Fetches the whole Document Category list in one unpaged GET to /v1/document-category on
 * ApiClient.Shard.ApiHost2, with one expand query parameter, and returns the deserialized array.
 */
namespace UniversalMigrator.Connectivity.CloudLex;

public partial class DocumentCategoryEndpoint : Endpoint<DocumentCategoryJson>
{
	/// <summary>
	/// Retrieves the full list of Document Categories.
	/// </summary>
	public async Task<ImmutableArray<DocumentCategoryJson>?> GetAsync(CancellationToken Token = default)
	{
		var values = new[]
		{
			(GetExpandParamTag, MyMattersExpandParamVal),
		};

		var uri = ApiClient.Shard.ApiHost2.AbsoluteUri($"/v1/document-category", values);
		return await GetJsonAsync<ImmutableArray<DocumentCategoryJson>?>(ApiClient.DefaultSender, uri, Token);
	}
}
