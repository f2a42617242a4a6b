/*
 * Lists a communication's attachments and downloads one attachment's content to a temporary file.
 * DownloadAsync calls DownloadBlobAsync, which returns JSON that carries base64 text in one of two
 * fields. DownloadAsync then decodes that text and writes the bytes to disk.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Json;
using System.Net.Mime;
using UniversalMigrator.Connectivity.ZolaSuite;
using HtmlAgilityPack;
using static UniversalMigrator.Connectivity.ZolaSuite.a;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public class CommunicationAttachmentEndpoint : Endpoint
{
	public async Task<ImmutableArray<CommunicationAttachmentJson>?> ListAsync(
		long CommunicationId,
		CancellationToken Token = default)
	{
		string url = AbsoluteUri($"{en.bza()}{CommunicationId}");

		return await ApiClient.GetUriAsync<ImmutableArray<CommunicationAttachmentJson>?>(url, Token);
	}

	public async Task<TemporaryFile?> DownloadAsync(
		long CommunicationId,
		long AttachmentId,
		CancellationToken Token = default)
	{
		TemporaryFile? ret = null;

		CommunicationAttachmentBlobJson? attachment = await DownloadBlobAsync(CommunicationId, AttachmentId, Token);
		// Both content fields are checked. Blank ones are dropped and identical values collapse
		// into one, so if both fields hold the same text it is decoded only once.
		var Attachments = new string?[]
		{
		    attachment?.FileAttachment,
		    attachment?.AttachmentInBytes,
		}.WhereIsNotBlank().Distinct().ToList();

		// Only the first non-blank field is used, so FileAttachment wins over AttachmentInBytes.
		// If neither field has content, the method returns null and creates no file.
		if (Attachments.FirstOrDefault() is { } attachmentString)
		{
			// Text that is not valid base64 throws here, before any temporary file is created.
			var bytes = System.Convert.FromBase64String(attachmentString);
			ret = TemporaryFile.Create();

			await File.WriteAllBytesAsync(ret.FullPath, bytes, Token);
		}

		return ret;
	}

	public async Task<CommunicationAttachmentBlobJson> DownloadBlobAsync(
		long CommunicationId,
		long AttachmentId,
		CancellationToken Token = default)
	{
		// The path puts the attachment id before the communication id, which is the reverse of the
		// parameter order.
		string url = AbsoluteUri($"{en.byz()}{AttachmentId}{en.bwy()}{CommunicationId}");

		return await ApiClient.GetUriAsync<CommunicationAttachmentBlobJson>(url, Token);
	}
}
