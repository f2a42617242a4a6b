/*
 * Moves document files to and from a remote file API. A download first asks for a presigned link
 * and then streams that link into a temporary file. Listing builds a URL from a page number and
 * page size and hands it to a shared page walker. An upload has a fixed order: buffer the content
 * to a temporary file, request an upload URL sized to it, POST the bytes there, then register the
 * file under its matter, folder, name and time.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.ZolaSuite
{
	public class DocumentFileEndpoint
		: Endpoint
	{
		public async Task<TemporaryFile> DownloadAsync(long DocumentId, CancellationToken Token = default(CancellationToken))
		{
			// Stays null when the API returns nothing or a blank presigned URL, so callers must
			// handle a null result.
			TemporaryFile ret = null;

			string DownloadDocumentUrl = AbsoluteUri($""
				+ $"api/v1/files/{DocumentId}/stream?time=0"
				);

			DownloadDocumentJson presigned = await ApiClient.GetUriAsync<DownloadDocumentJson>(DownloadDocumentUrl, Token)
				.DefaultAwait();

			string DownloadLink = presigned?.PresignedUrl;

			if (DownloadLink != null && DownloadLink.IsNotBlank())
			{
				ret = await (await ApiClient.DefaultClient.SendAsync(HttpRequestMessageBuilders.Default.HttpGet().Uri(DownloadLink), Token)
					.DefaultAwait())
					.ReadSuccessAsTemporaryFileAsync(Token)
					.DefaultAwait();
			}

			return ret;
		}

		public
			IAsyncEnumerable<DocumentFileJson>
			ListVersionsAsync(long MatterId, long GroupId, CancellationToken Token = default(CancellationToken))
		{
			// Page and PageSize are ignored. Every request asks for page 1 with a size of
			// 1,000,000, newest first, so all versions arrive in one response.
			return ListAsync((Page, PageSize)
				=> AbsoluteUri(""
					+ $"api/v1/files/filter?"
					+ $"matter_id={MatterId}&"
					+ $"group_id={GroupId}&"
					+ $"page=1&"
					+ $"size=1000000&"
					+ $"sort_by=-created_at"
					), Token);
		}

		public 
			IAsyncEnumerable<DocumentFileJson> 
			ListAsync(Func<long, long, string> GetUrl, CancellationToken Token = default(CancellationToken))
		{
			// Paging starts at page 1 with no look-ahead and a page size of 10,000, so GetUrl is
			// called with pairs such as (1, 10000).
			return new
				ConcurrentPageWalker<long, DocumentFileJson>()
				{
					StartPage = 1,
					LookAhead = 0,
					PageSize = 10_000,
					// A short page is the last; the version listing, which asks for page 1 each time, ends there.
					SearchNextPageWhen = System.Net.Http.SearchNextPageWhen.PageSizeReached,
					GetPageAsync = async (Request) =>
					{
						ImmutableArray<DocumentFileJson>? Values = null;

						string url = GetUrl(Request.Page, Request.PageSize);

						var response = await ApiClient.GetUriAsync<DocumentFileListJson>(url, Request.Token)
							.DefaultAwait();

						// A null response gives null Values rather than an empty page.
						Values = response?.DocumentList;

						return new GetPageResponse<DocumentFileJson>()
						{
							Values = Values
						};
					}
				}
				.AsItems(Token);
		}

		public 
			IAsyncEnumerable<DocumentFileJson> 
			ListAsync(long? MatterId, long? FolderId = null, CancellationToken Token = default(CancellationToken))
		{
			// Without a folder, only the matter filter is sent and no sort is applied. With
			// MatterId 5, FolderId 7, page 2 and size 10000, the path is
			// api/v1/files/filter?matter_id=5&folder_id=7&size=10000&page=2&sort_by=-created_at. A
			// null MatterId interpolates as an empty value.
			Func<long, long, string> url = FolderId == null
				? (Page, PageSize) => AbsoluteUri(""
					+ $"api/v1/files/filter?"
					+ $"size={PageSize}&page={Page}&"
					+ $"matter_id={MatterId}")
				: new Func<long, long, string>((Page, PageSize) => AbsoluteUri(""
					+ $"api/v1/files/filter?"
					+ $"matter_id={MatterId}&"
					+ $"folder_id={FolderId}&"
					+ $"size={PageSize}&"
					+ $"page={Page}&"
					+ $"sort_by=-created_at"
					));

			return
				ListAsync(url, Token);
		}

		public async Task UploadAsync(long MatterId, long? FolderId, string FileName, DateTimeOffset? Updated_At, Func<Stream> GetContent, CancellationToken Token = default(CancellationToken))
		{
			// The temporary file lives for the whole upload, because its size and bytes are both
			// read after the container is created.
			using (TemporaryFile temp = GetContent.ToTemporaryFile())
			{
				DocumentToUploadJson container = await CreateContentContainerAsync(temp.Size)
					.DefaultAwait();

				string url = container
					?.Parts
					?.FirstOrDefault()
					?.Url;

				// When no upload URL comes back, the method returns without uploading or
				// registering anything.
				if (url != null)
				{
					byte[] content = await File.ReadAllBytesAsync(temp.FullPath, Token)
						.DefaultAwait();

					var handle = await ApiClient.DefaultClient.SendAsync(HttpRequestMessageBuilders.Default
						.Uri(url)
						.HttpPost()
						.BinaryContent(content), Token)
						.DefaultAwait();

					// Throws before registration if the storage POST fails, so a failed upload is
					// never registered.
					handle.EnsureSuccessStatusCode();

					// The upload URL itself is sent as the file's link when registering.
					await CompleteContentContainerAsync(MatterId, FolderId, FileName, Updated_At, url, temp.Size, Token)
						.DefaultAwait();
				}
			}
		}

		private async Task<DocumentUploadStatusItemJson> CompleteContentContainerAsync(long MatterId, long? FolderId, string FileName, DateTimeOffset? Updated_At, string Link, long FileSize, CancellationToken Token = default(CancellationToken))
		{
			// A missing folder stays a null field in the form.
			string folder_id = FolderId != null
				? $"{FolderId}"
				: null;

			// Falls back to the current UTC time, and the value is formatted with the default
			// culture-dependent DateTimeOffset text.
			DateTimeOffset Updated_AtValue = Updated_At ?? DateTimeOffset.UtcNow;
			string UploadTime = $"{Updated_AtValue}";

			var upload = new
				ListForm<
					(string matter_id, string name, string link, long size, string folder_id, string upload_time)>(
					(
						matter_id: $"{MatterId}",
						name: FileName, 
						link: Link, 
						size: FileSize,
						folder_id,
						upload_time: UploadTime
					)
				);

			string complete_uploads_url = AbsoluteUri($"api/v1/board_files");

			// A null response becomes empty. All status lists are flattened, and the first item is
			// returned, or null if there is none.
			return (await ApiClient.GetJsonAsync<ImmutableArray<DocumentUploadStatusContainerJson>?>(
				Method: HttpMethod.Post,
				Uri: complete_uploads_url,
				RequestJson: upload,
				Token: Token)
				.DefaultAwait())
				.EmptyIfNull()
				.SelectMany(
					x => x.DocumentUploadStatusList.EmptyIfNull(),
					(x, y) => y)
				.FirstOrDefault();
		}

		private async Task<DocumentToUploadJson> CreateContentContainerAsync(long FileSize)
		{
			// The same GUID serves as both the local identifier and the local file name.
			string identifier = $"{Guid.NewGuid()}";

			var upload = new ListForm<(string local_identifier, long file_size, string local_file_name)>(
				(
					local_identifier: identifier,
					file_size: FileSize,
					local_file_name: identifier
				)
			);

			string uploads_url = AbsoluteUri($"api/v1/files/get_uploads_urls");

			// A null container is replaced by an empty one so the member access cannot throw. The
			// result is still null when the list is missing or empty.
			return (
				(await ApiClient.GetJsonAsync<DocumentToUploadContainerJson>(
					Method: HttpMethod.Post,
					Uri: uploads_url,
					RequestJson: upload)
					.DefaultAwait()
				) ?? new DocumentToUploadContainerJson()
				).DocumentsToUpload
				?.FirstOrDefault();
		}
	}
}
