/*
 * Turns one e-mail attachment record into three packets: the communication-to-file link, the
 * document file under the e-mail, and version 1 of that file. Version 1's content points at a
 * cached download. Without a default API client the attachment produces nothing. Otherwise the
 * content is cached first, and only after that finishes are the packets built.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Dynamics;


namespace UniversalMigrator.Extract.Dynamics.Agents;

internal class CommunicationDocumentFileAgent
	: Agent<ActivityMimeAttachmentJson, Include_Any>
{
	public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
	public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }
	/// <summary>
	/// Picks the default API client; if there is none, an empty sequence is returned and the
	/// attachment is skipped.
	/// </summary>
	protected override IAsyncEnumerable<object> ConvertItemAsync(ActivityMimeAttachmentJson Input, QueryExtractorInputContext InputContext)
	{
		var output = AsyncEnumerable.Empty<object>();
		var apiClient = ApiClients.DefaultClient;

		if (apiClient is not null)
		{
			output = ConvertItemAsync(Input, InputContext, apiClient);
		}

		return output;
	}

	protected async IAsyncEnumerable<object> ConvertItemAsync(ActivityMimeAttachmentJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		var id = Input.Id
			?? throw new Community.Exceptions.ValueNotPreparedException($"{nameof(Input)}.{nameof(Input)}.{nameof(Input.Id)}");

		// The download delegate runs only if CacheContent finds no matching cached file.
		var body = CacheContent(Input, () => ApiClient.ActivityMimeAttachment.DownloadAsync(Input.Id));

		// Reading Result blocks until caching finishes; a failed download surfaces here, before
		// any packet is yielded.
		var bodyPath = body.Result.FilePath;

		var fileName = Input.FileName.Coalesce();
		var fileExt = fileName.GetFileSuffix();
		var fileMime = Input.MimeType.Coalesce();
		var fileMimeExt = Community.Mime.MimeMap.GetExtension(fileMime);

		// For example, a file named report with a MIME type the map gives an extension for becomes
		// report plus that extension; with no mapped extension the name becomes attachment.
		if (fileName.IsBlank() || !fileName.HasFileSuffix())
		{
			fileName = !fileMimeExt.IsBlank()
				? $"{fileName}.{fileMimeExt}"
				: "attachment";
		}

		// The file id is the attachment's own id, so attachments sharing a name stay apart.
		var fileId = id;
		// Each attachment has exactly one version, numbered 1, which also serves as its display
		// order.
		var fileVersion = 1;

		var fileVersionType = CommunicationRelatedDocumentFilePacketKind.Attachment;

		// The format prefers the original suffix, computed before the name was rewritten, and
		// falls back to the MIME extension; it is the extension the version's file keeps.
		var fileFormat = fileExt.Coalesce(fileMimeExt).ToLowerOrNull();
		// Base name and extension go on the document file packet, while the version packet takes
		// fileFormat as its extension.
		var (fileBaseName, fileNameExt) = FileNames.DeduplicateExtension(fileName);

		{
			// The link id joins the attachment id, the file id (the same value) and "1"; a missing
			// Activity_Id throws here, before anything is yielded.
			var value = new Frame<CommunicationRelatedDocumentFilePacket>
			{
				Original =
				{
				Id = Frame.AggregateId(id, fileId, fileVersion.ToString()),
				Communication = { Id = Input.Activity_Id ?? throw new Community.Exceptions.ValueNotPreparedException($"{nameof(Input)}.{nameof(Input.Activity_Id)}") },
				DocumentFile =
				{
					Id = fileId,
					Kind = fileVersionType,
				}
				},
				Source = { Content = Serialize(Input) },
			}.CreateIfValid();

			yield return value;
		}

		{
			// The parent is the communication table row with the activity id, so the file sits
			// under that e-mail's packet.
			var value = new Frame<DocumentFilePacket>
			{
				Original =
				{
				Id = fileId,
				File = { Name = fileBaseName, Extension = fileNameExt },
				Parent =
				{
					Id = Input.Activity_Id ?? throw new Community.Exceptions.ValueNotPreparedException($"{nameof(Input)}.{nameof(Input.Activity_Id)}"),
					Type = MigrationDbContextTables.CommunicationPacket,
				},
				},
				Source = { Content = Serialize(Input) },
			}.CreateIfValid();

			yield return value;
		}

		{
			// The version id is the file id plus "1", and its content is read from the cached
			// path.
			var value = new Frame<DocumentFileVersionPacket>
			{
				Original =
				{
				Id = Frame.AggregateId(fileId, fileVersion.ToString()),
				DocumentFile =
				{
					Id = fileId,
				},
				DisplayOrder = fileVersion,
				File = { Name = fileBaseName, Extension = fileFormat.Coalesce() },
				Date = Input.CreatedAt,
				Content =
				{
					FromPath = bodyPath,
				}
				},
				Source = { Content = Serialize(Input) },
			}.CreateIfValid();

			yield return value;
		}
	}

	/// <summary>
	/// The attachment's content, downloaded into the cache path under its id unless a file of its
	/// size is there already; a failed download fails the attachment.
	/// </summary>
	protected async Task<CachedContent> CacheContent(ActivityMimeAttachmentJson Input, Func<Task<TemporaryFile?>> Download)
	{
		// The cache path is the cache root, then the folder segments FolderizeId derives from the
		// id, then the id itself as the file name.
		var FilePath = Include_DocumentContent_CachePath.JoinPath([.. DocumentContentPacket.FolderizeId(Input.Id), Input.Id]);
		// The comparer checks the existing file against the expected size and calls the download
		// only when needed, returning an error or null.
		var Error = await new DocumentFileComparer { FullPath = FilePath, Size = Input.FileSize }.AcquireAsync(Download).DefaultAwait();
		return Error is null ? new(FilePath) : throw Error;
	}

	/// <summary>
	/// Where an attachment's content lies in the cache.
	/// </summary>
	protected record CachedContent(string FilePath);
}
