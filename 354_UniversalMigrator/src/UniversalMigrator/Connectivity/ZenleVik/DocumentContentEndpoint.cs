/*
 * Uploads document content with an HTTP PUT to a caller-supplied URL and headers, sent through the
 * document sender, and reports only whether the status code was a success.
 */
using System.Collections.Immutable;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class DocumentContentEndpoint : Endpoint
	{
		public async Task<bool> UploadAsync(
			string Put_Url, ImmutableDictionary<string, string> Put_Headers,
			Func<Stream> AcquireContent, CancellationToken Token = default)
		{
			// The factory is called here and its stream disposed at once; StreamContent then gets
			// the factory itself, so AcquireContent must be able to supply a stream more than
			// once.
			using (AcquireContent())
			{
			}

			var requestMessage = HttpRequestMessageBuilders.Default.HttpPut()
				.Uri(Put_Url).MessageHeaders(Put_Headers).StreamContent(AcquireContent)
				.ContentType(a.ay.agr());

			var ret = await ApiClient.SendAsync(ApiClient.DocumentSender, requestMessage, Token);

			// Only the status code is checked; the response body is not read.
			return ret.IsSuccessStatusCode;
		}
	}
}
