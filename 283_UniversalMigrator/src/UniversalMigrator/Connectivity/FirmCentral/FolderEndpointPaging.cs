using System.Collections.Immutable;
using UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;

namespace UniversalMigrator.Connectivity.FirmCentral;

/// <summary>
/// Folder listings read page by page with several pages in flight: the first page gives the total,
/// the others are asked for at once, at most <c>Concurrency</c> at a time, and joined in their
/// order. A filter, where given, goes with each page as the listing's filter field.
/// </summary>
public static class FolderEndpointPaging
{
	/// <summary>
	/// Every entry of a folder, <paramref name="Limit"/> a page.
	/// </summary>
	public static Task<ResponseJson?> ListAllAsync(this FolderEndpoint This, string Id, ContentFolderType? Type, int Concurrency, int Limit, CancellationToken Token = default)
		=> ListAllAsync(This, Id, Type ?? ContentFolderType.Matter, null, Limit, Concurrency, Token);

	/// <summary>
	/// Every entry of a matter's folder of the given kind that passes the filter, <paramref name="Limit"/> a page.
	/// </summary>
	public static async Task<ResponseJson?> ListAllAsync(this FolderEndpoint This, string MatterId, ContentFolderType Type, string? Filter, int Limit, int Concurrency, CancellationToken Token = default)
	{
		Limit = Math.Max(1, Limit);
		var First = await GetPageAsync(This, MatterId, Type, Filter, 0, Limit).DefaultAwait();
		if (First is null)
		{
			return null;
		}

		var Total = First.TotalCount ?? First.Contents.Count;
		var Starts = new List<int>();
		// A first page shorter than the page size is the only page.
		for (var Start = First.Contents.Count; First.Contents.Count >= Limit && Start < Total; Start += Limit)
		{
			Starts.Add(Start);
		}

		using var Gate = new SemaphoreSlim(Math.Max(1, Concurrency));
		var Pages = await Task.WhenAll(Starts.Select(async Start =>
		{
			await Gate.WaitAsync(Token).DefaultAwait();
			try
			{
				return await GetPageAsync(This, MatterId, Type, Filter, Start, Limit).DefaultAwait();
			}
			finally
			{
				Gate.Release();
			}
		})).DefaultAwait();

		return First with
		{
			Contents = First.Contents.AddRange(Pages.WhereIsNotNull().SelectMany(x => x.Contents)),
		};
	}

	private static async Task<ResponseJson?> GetPageAsync(FolderEndpoint This, string Id, ContentFolderType Type, string? Filter, int StartIndex, int ResultsPerPage)
	{
		if (Filter is null)
		{
			return await This.GetPageAsync(Id, Type, startIndex: StartIndex, resultsPerPage: ResultsPerPage).DefaultAwait();
		}

		var ApiClient = This.ApiClient;
		var Headers = await ApiClient.CreateMatterHeadersAsync().DefaultAwait();
		var Form = new Dictionary<string, string>
		{
			[ApiClient.Uris.FolderId_Name] = Id,
			[ApiClient.Uris.FolderType_Name] = $"{Type}",
			[ApiClient.Uris.StartIndex_Name] = $"{StartIndex}",
			[ApiClient.Uris.ResultsPerPage_Name] = $"{ResultsPerPage}",
			[ApiClient.Uris.Filter_Name] = Filter,
		};
		var Request = ApiClient.HttpRequestBuilder.HttpGet()
			.Uri(ApiClient.AbsoluteUri(ApiClient.Uris.FolderContentAsync()))
			.MessageHeaders(Headers)
			.FormContent(Form);
		return await ApiClient.GetJsonAsync<ResponseJson>(Request).DefaultAwait();
	}
}
