/*
 * Pages, lists, fetches revisions of and downloads a project's documents, with the page and
 * download requests sent to the DocumentsApi host of the client's shard. ListAsync calls PageAsync
 * again and again, sending back the ids it has already seen, and stops once a page brings no new
 * id. Downloads take two steps: the protected DownloadAsync first gets JSON that holds a URL, then
 * fetches that URL into a temporary file.
 */
namespace UniversalMigrator.Connectivity.Tallerel;

using System.Runtime.InteropServices;

public class DocumentFileEndpoint : Endpoint
{
	public Task<ImmutableArray<DocumentFileJson>> PageAsync(
		long? ProjectId, DocumentSearchRequest Request, CancellationToken Token = default) =>
		GetDataListAsync<DocumentFileJson>(
			ApiClient.Builder.HttpPost()
				.Uri(
					$"https://{ApiClient.Shard.HostName}/fv-app/v2/DocumentsApi/projects/{ProjectId}"
				)
				.JsonContent(Request),
			Token);

	public async IAsyncEnumerable<DocumentFileJson> ListAsync(
		long? ProjectId, long? FolderId, CancellationToken Token = default)
	{
		// Ids already yielded, sent back as skipDocIDs on each request and used to drop repeats,
		// so each document is yielded once.
		var skipDocIds = new HashSet<long>();

		// The loop ends when a page holds only seen ids or is empty; e.g. a page of ids 1 and 2,
		// then a page of only id 2, ends after two requests.
		for (var AnyAdded = true; AnyAdded;)
		{
			AnyAdded = false;

			foreach (var document in await
				PageAsync(
					ProjectId,
					new()
					{
						folderID = FolderId,
						skipDocIDs = ImmutableList.Create(
							new ReadOnlySpan<long>(skipDocIds.ToArray()))
					},
					Token)
					.DefaultAwait())
			{
				if (!skipDocIds.Add(document.Id))
					continue;

				AnyAdded = true;

				yield return document;
			}
		}
	}

	/// <summary>
	/// Sorts the revisions by Rev in ascending order, then wraps the sorted array as an
	/// ImmutableArray without copying it.
	/// </summary>
	public async Task<ImmutableArray<DocumentFileVersionJson>> ListPreviousVersionsAsync(
		long DocumentId, CancellationToken Token = default) =>
		ImmutableCollectionsMarshal.AsImmutableArray(
			(await
				GetDataListAsync<DocumentFileVersionJson>(
					$"/documents/{DocumentId}/revisions2",
					Token)
					.DefaultAwait())
					.OrderBy(x => x.Rev)
					.ToArray());

	public Task<TemporaryFile> DownloadAsync(
		long DocumentId, CancellationToken Token = default) =>
		DownloadAsync(
			ApiClient.Builder.HttpGet()
				.Uri(
					$"https://{ApiClient.Shard.HostName}/fv-app/v2/DocumentsApi/documents/{DocumentId}"
				),
			Token);

	public Task<TemporaryFile> DownloadAsync(
		long DocumentId, long? RevisionNumber, CancellationToken Token = default)
	{
		// A null revision falls back to the download request that has no revision query.
		if (RevisionNumber is long revisionNumber)
			return
				DownloadAsync(
					DocumentId, revisionNumber, Token);

		return
			DownloadAsync(
				DocumentId, Token);
	}

	public Task<TemporaryFile> DownloadAsync(
		long DocumentId, long RevisionNumber, CancellationToken Token = default) =>
		DownloadAsync(
			ApiClient.Builder.HttpGet()
				.Uri(
					$"https://{ApiClient.Shard.HostName}/fv-app/v2/DocumentsApi/documents/{DocumentId}/download?revision={RevisionNumber}"
				),
			Token);

	protected async Task<TemporaryFile?> DownloadAsync(
		IHttpRequestMessageBuilder Message, CancellationToken Token = default)
	{
		TemporaryFile? ret = default;

		// When the JSON is null or has no URL, no second request is sent and null is returned.
		if ((await GetJsonAsync<DocumentFileDownloadJson>(Message, Token).DefaultAwait())?.Url is string url)
		{
			var resp = await ApiClient.Sender.SendAsync(
				ApiClient.Builder.HttpGet().Uri(url),
				Token).DefaultAwait();

			ret = await resp.ReadSuccessAsTemporaryFileAsync(Token).DefaultAwait();
		}

		return ret;
	}
}
