/*
 * Downloads attachment files and their previews in two steps. The starting URI is either the
 * attachment's relative download or preview URI resolved against the shard's API host, or a realm
 * URI built from "download/" or "thumbnail_image/" plus an id. That URI is fetched through the API
 * client's default builder, and its text body is taken as the real file address. That address is
 * then fetched with the general default request builder and saved as a temporary file. A blank id,
 * a blank URI or a blank first response gives null with no further request.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Intuit.Ipp.Core;
using Serilog;
using Serilog.Events;
namespace UniversalMigrator.Connectivity.Quickbooks;

public class AttachmentEndpoint : Endpoint<AttachmentJson>
{
	/// <summary>
	/// Starts from the attachment's relative URI; a null attachment or a blank URI gives null.
	/// </summary>
	public Task<TemporaryFile?> DownloadAsync(AttachmentJson? Input, CancellationToken Token = default) =>
		DownloadShardUriAsync(Input?.DownloadUri, Token);

	public Task<TemporaryFile?> PreviewAsync(AttachmentJson? Input, CancellationToken Token = default) =>
		DownloadShardUriAsync(Input?.PreviewUri, Token);

	/// <summary>
	/// Appends "download/" and the id to the realm URI, then resolves and fetches it like a
	/// relative attachment URI.
	/// </summary>
	public async Task<TemporaryFile?> DownloadAsync(string? Id, CancellationToken Token = default)
	{
		TemporaryFile? Result = null;

		if (Id.IsNotBlank())
		{
			var Uri = ApiClient.Shard.ApiHost.RealmUri(ApiClient.RealmId, "download/" + Id);

			Result = await DownloadRealmUriAsync(Uri, Token);
		}

		return Result;
	}

	public async Task<TemporaryFile?> PreviewAsync(string? Id, CancellationToken Token = default)
	{
		TemporaryFile? Result = null;

		if (Id.IsNotBlank())
		{
			var Uri = ApiClient.Shard.ApiHost.RealmUri(ApiClient.RealmId, "thumbnail_image/" + Id);

			Result = await DownloadRealmUriAsync(Uri, Token);
		}

		return Result;
	}

	private async Task<string?> GetDownloadUriFromRealmUriAsync(string? Uri, CancellationToken Token = default)
	{
		string? Result = null;

		if (Uri.IsNotBlank())
		{
			var Builder =
				ApiClient.DefaultBuilder
					.HttpGet()
					.Uri(Uri);

			Result = await GetTextAsync(Builder, Token);
		}

		return Result;
	}

	private async Task<string?> GetAbsoluteUriFromShardUriAsync(string? ShardUri, CancellationToken Token = default)
	{
		string? Result = null;

		if (ShardUri.IsNotBlank())
		{
			var Builder =
				ApiClient.DefaultBuilder
					.HttpGet()
					.Uri(ShardUri);

			Result = await GetTextAsync(Builder, Token);
		}

		return Result;
	}

	private async Task<TemporaryFile?> DownloadShardUriAsync(string? RelativeUri, CancellationToken Token = default)
	{
		TemporaryFile? Result = null;

		if (RelativeUri.IsNotBlank())
		{
			var AbsoluteUri = ApiClient.Shard.ApiHost.AbsoluteUri(RelativeUri);

			Result = await DownloadRealmUriAsync(AbsoluteUri, Token);
		}

		return Result;
	}

	/// <summary>
	/// The first request returns text rather than the file, and that text is passed on as the
	/// absolute address to fetch.
	/// </summary>
	private async Task<TemporaryFile?> DownloadRealmUriAsync(string? AbsoluteUri, CancellationToken Token = default)
	{
		var ShardUri = await GetDownloadUriFromRealmUriAsync(AbsoluteUri, Token);

		return await DownloadUriAsync(ShardUri, Token);
	}

	/// <summary>
	/// Unlike the first step, this request is built from HttpRequestMessageBuilders.Default and not
	/// from ApiClient.DefaultBuilder.
	/// </summary>
	private async Task<TemporaryFile?> DownloadUriAsync(string? AbsoluteUri, CancellationToken Token = default)
	{
		TemporaryFile? Result = null;

		if (AbsoluteUri.IsNotBlank())
		{
			var DefaultClient =
				HttpRequestMessageBuilders.Default
					.HttpGet()
					.Uri(AbsoluteUri);

			Result = await GetFileAsync(DefaultClient, Token);
		}

		return Result;
	}
}
