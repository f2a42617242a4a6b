/*
 * Wraps the API's file-system calls: creating folders, uploading files, listing a folder and
 * looking up an object's root location. Each method builds a query or a multipart body, sends a
 * POST through ApiClient.DefaultSender with the caller's token, and reads the reply as JSON or,
 * for the object root, as HTML. Null string arguments are sent as empty strings rather than left
 * out.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

using HtmlAgilityPack;
using HtmlAgilityPack.Extensions;
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Extensions;

public class FileSystemEndpoint : Endpoint
{
	/// <summary>
	/// The new folder's name goes under the Path key and the parent goes under the Id key. For
	/// example, Path "docs" and FolderName "reports" sends Path=reports and Id=docs.
	/// </summary>
	public async Task<FileSystemEntryJson> CreateFolderAsync(string Path, string FolderName, CancellationToken Token = default)
	{
		var url = SystemPath.API.Probe.FileSystem.CreateFolder;

		var query = new List<KeyValuePair<string, string>>()
		{
			KeyValuePair.Create(DataColumn.MediaType, MediaType.ApplicationJson),
			KeyValuePair.Create(DataColumn.Path, FolderName ?? string.Empty),
			KeyValuePair.Create(DataColumn.Id, Path ?? string.Empty),
		};

		var builder = ApiClient.HttpRequestMessageBuilder.HttpPost();
		var response = await ApiClient.GetResponseAsync(ApiClient.DefaultSender, url, query, builder, Token).DefaultAwait();

		return await response.Content.ReadAsJsonAsync<FileSystemEntryJson>(Token: Token).DefaultAwait();
	}

	public async Task<FileSystemEntryJson> UploadAsync(string Path, string FileName, Func<Stream> GetContent, CancellationToken Token = default)
	{
		var url = ApiClient.Shard.ApiHost.AbsoluteUri(SystemPath.API.Probe.FileSystem.Upload);

		var builder = ApiClient.HttpRequestMessageBuilder.HttpPost().MultiPartContent(x =>
		{
			// The first two parts send the media type and the target folder path under their key
			// names.
			x.Add(new StringContent(MediaType.ApplicationJson), DataColumn.MediaType);
			x.Add(new StringContent(Path ?? string.Empty), DataColumn.Id);
			// GetContent is called inside this callback, and its stream becomes the file part
			// under the Upload key, named with FileName.
			x.Add(new StreamContent(GetContent()), DataColumn.Upload, FileName);
		});

		var response = await ApiClient.GetResponseAsync(ApiClient.DefaultSender, url, null, builder, Token).DefaultAwait();

		return await response.Content.ReadAsJsonAsync<FileSystemEntryJson>(Token: Token).DefaultAwait();
	}

	/// <summary>
	/// A null Path is sent as an empty path with the Any media type, and the reply is deserialized
	/// straight into FileSystemResponseJson.
	/// </summary>
	public async Task<FileSystemResponseJson> ListItemsAsync(string Path = null, CancellationToken Token = default)
	{
		var url = ApiClient.Shard.ApiHost.AbsoluteUri(SystemPath.API.Probe.FileSystem.Data);

		var query = new List<KeyValuePair<string, string>>()
		{
			KeyValuePair.Create(DataColumn.MediaType, MediaType.Any),
			KeyValuePair.Create(DataColumn.Path, Path ?? string.Empty),
		};

		var builder = ApiClient.HttpRequestMessageBuilder.HttpPost();
		return await ApiClient.GetJsonAsync<FileSystemResponseJson>(ApiClient.DefaultSender, url, query, builder, Token).DefaultAwait();
	}
	public async Task<string> GetObjectRootAsync(long ObjectTypeId, string ObjectInstanceId, CancellationToken Token = default)
	{
		string ret = null;
		var url = ApiClient.Shard.ApiHost.AbsoluteUri(SystemPath.API.Probe.FileSystem.ObjectRoot);

		var query = new List<KeyValuePair<string, string>>()
		{
			KeyValuePair.Create(DataColumn.ObjectTypeId, $"{ObjectTypeId}"),
			KeyValuePair.Create(DataColumn.ObjectInstanceId, ObjectInstanceId ?? string.Empty),
		};

		var builder = ApiClient.HttpRequestMessageBuilder.HttpPost();
		var response = await ApiClient.GetResponseAsync(ApiClient.DefaultSender, url, query, builder, Token).DefaultAwait();
		var responseText = await response.Content.ReadAsStringAsync(Token).DefaultAwait();

		// The object-root call answers with HTML, so the root is read from the src attribute of
		// the single image that a fixed XPath selects.
		var doc = new HtmlDocument();
		doc.LoadHtml(responseText);

		var node = doc.DocumentNode.SelectSingleNode("/html/body/div/div[2]/div/img");
		if (node is not null)
		{
			var value = node.GetAttributeValue("src", string.Empty);
			if (value is not null && value.IsNotBlank())
			{
				ret = value;
			}
		}

		// Null comes back when that image node is missing or its src is blank.
		return ret;
	}
}
