/*
 * Lists the versions of one document and downloads a chosen version into a temporary file. Both
 * paths are built from DocumentId, and a download also places VersionNumber in its path.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class DocumentVersionEndpoint : Endpoint<long, DocumentVersionJson>
	{
		public required long DocumentId { get; init; }

		protected override string BaseUriFragment() => $"{a.ay.xf()}{DocumentId}{a.ay.xg()}";

		public async Task<TemporaryFile> DownloadAsync(long VersionNumber, CancellationToken Token = default)
		{
			// The path is made absolute against the current shard's API host, since the request
			// builder is given a full URI rather than a fragment.
			var uri = ApiClient.Shard.ApiHost.AbsoluteUri(
				$"{a.ay.xf()}{DocumentId}{a.ay.aff()}{VersionNumber}{a.ay.afg()}");

			// Uses the authenticated builder, whereas the upload in DocumentContentEndpoint uses
			// the default one.
			var requestMessage = ApiClient.AuthenticatedBuilder.HttpGet().Uri(uri);

			// Waits for the send to finish, then reads the successful response into a
			// TemporaryFile.
			return await (await ApiClient.SendAsync(ApiClient.DefaultSender, requestMessage, Token))
				.ReadSuccessAsTemporaryFileAsync(Token);
		}
	}
}
