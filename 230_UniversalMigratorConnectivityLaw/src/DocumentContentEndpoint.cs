/*
 * Downloads a document's content in two calls: a GET for a download token, then a GET of the
 * escaped file location with that token in the path. The reply is read into a TemporaryFile, and a
 * blank location or token yields null without a download.
 */
using System.Net.Http;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawcus;

public class DocumentContentEndpoint
	: Endpoint
{
	public Task<DownloadTokenJson> GetDownloadTokenAsync(CancellationToken Token = default)
		=> GetJsonAsync<DownloadTokenJson>("/api/integration/v6.3/document/content/donwload/token", Token);

	public async Task<TemporaryFile?> DownloadAsync(string FileLocation, CancellationToken Token = default)
	{
		string? TryToken = null;
		// A null location skips the token call, and the overload below then returns null.
		if (FileLocation is not null)
		{
			var TryDownloadToken = await GetDownloadTokenAsync(Token);
			TryToken = TryDownloadToken?.Token;
		}

		return await DownloadAsync(FileLocation, TryToken, Token);
	}

	public async Task<TemporaryFile?> DownloadAsync(string FileLocation, string DownloadToken, CancellationToken Token = default)
	{
		TemporaryFile? R = null;
		if (FileLocation.IsNotBlank() && DownloadToken.IsNotBlank())
		{
			// Escaping keeps any slashes in the location inside one path segment.
			var F = Uri.EscapeDataString(FileLocation);
			var Segment = "/api/integration/v6.3/document/content/download/" + F + "/token/" + DownloadToken;

			var Builder = new UriBuilder($"https://{Scope.Client.Shard.HostName}{Segment}");

			var Request = Scope
				.Client
				.MessageBuilder
				.HttpGet()
				.Uri(Builder);
			R = await (await Scope
				.Client
				.MessageSender
				.SendAsync(Request, Token))
				.ReadSuccessAsTemporaryFileAsync();
		}

		return R;
	}
}
