using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.FirmCentral.Document;
using UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;
using UniversalMigrator.Connectivity.FirmCentral.Document.SpecialFolders;

namespace UniversalMigrator.Connectivity.FirmCentral;

public class FolderEndpoint : Endpoint
{
	private const ContentFolderType DocumentFolderContentAsync_FolderType = ContentFolderType.Matter;
	private const string DocumentFolderContentAsync_isMatterOpen = "false";
	private const int DocumentFolderContentAsync_startIndex = 0;
	private const int DocumentFolderContentAsync_resultsPerPage = 500;
	private const string DocumentFolderContentAsync_Sort = "modifiedDate:desc";

	public Task<SpecialFolderResponseJson> GetSpecialFoldersAsync(CancellationToken Token = default)
	{
		var uri = ApiClient.Uris.General();
		return ApiClient.GetJsonFromMattersAsync<SpecialFolderResponseJson>(uri, Token);
	}

	/// <param name="id">MatterId</param>
	/// <param name="folderType">Matter</param>
	/// <param name="isMatterOpen">false</param>
	/// <param name="startIndex">0</param>
	/// <param name="resultsPerPage">500</param>
	/// <param name="sort">modifiedDate:desc</param>
	public async Task<ResponseJson> GetPageAsync(string id, ContentFolderType? folderType = DocumentFolderContentAsync_FolderType, string isMatterOpen = DocumentFolderContentAsync_isMatterOpen, int startIndex = DocumentFolderContentAsync_startIndex, int resultsPerPage = DocumentFolderContentAsync_resultsPerPage, string sort = DocumentFolderContentAsync_Sort)
	{
		var headers = await ApiClient.CreateMatterHeadersAsync().DefaultAwait();

		var formsAsync = new Dictionary<string, string>
		{
			// Request
			[ApiClient.Uris.FolderId_Name] = id.ToString(),
			[ApiClient.Uris.FolderType_Name] = $"{folderType}",
			[ApiClient.Uris.IsMatterOpen_Name] = isMatterOpen.ToString(),
			[ApiClient.Uris.StartIndex_Name] = startIndex.ToString(),
			[ApiClient.Uris.ResultsPerPage_Name] = resultsPerPage.ToString(),
			[ApiClient.Uris.Sort_Name] = sort,
		};

		var uri = ApiClient.AbsoluteUri(ApiClient.Uris.FolderContentAsync());

		var request = ApiClient
			.HttpRequestBuilder
			.HttpGet()
			.Uri(uri)
			.MessageHeaders(headers)
			.FormContent(formsAsync);

		var response = await ApiClient.GetJsonAsync<ResponseJson>(request).DefaultAwait();
		return response;
	}

	public async Task<ResponseJson?> ListAllAsync(string id, ContentFolderType? folderType = DocumentFolderContentAsync_FolderType, string isMatterOpen = DocumentFolderContentAsync_isMatterOpen, int resultsPerPage = DocumentFolderContentAsync_resultsPerPage, string sort = DocumentFolderContentAsync_Sort)
	{
		var results = await ListAsync(id, folderType, isMatterOpen, resultsPerPage, sort).ToListAsync().DefaultAwait();
		var contents = results.SelectMany(x => x.Contents).ToImmutableList();
		var first = results.First() with
		{
			Contents = contents
		};
		return first;
	}

	public async IAsyncEnumerable<ResponseJson> ListAsync(string id, ContentFolderType? folderType = DocumentFolderContentAsync_FolderType, string isMatterOpen = DocumentFolderContentAsync_isMatterOpen, int resultsPerPage = DocumentFolderContentAsync_resultsPerPage, string sort = DocumentFolderContentAsync_Sort)
	{
		var startIndex = 0;
		var totalCount = long.MaxValue;

		while (startIndex < totalCount)
		{
			var response = await GetPageAsync(id, folderType, isMatterOpen, startIndex, resultsPerPage, sort);
			if (response is null) break;

			startIndex += response.Contents.Count;
			totalCount = response.TotalCount ?? default;

			yield return response;
		}
	}
}
