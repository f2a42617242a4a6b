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
	protected override IAsyncEnumerable<object> ConvertItemAsync(ActivityMimeAttachmentJson Input, QueryExtractorInputContext InputContext)
	{
		// Without a default API client no attachments can be downloaded, so the item yields
		// nothing.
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

		// The content is cached before anything is yielded and read synchronously through Result,
		// blocking until the download finishes.
		var body = CacheContent(Input, () => ApiClient.ActivityMimeAttachment.DownloadAsync(Input.Id));

		var bodyPath = body.Result.FilePath;

		var fileName = Input.FileName.Coalesce();
		var fileExt = fileName.GetFileSuffix();
		var fileMime = Input.MimeType.Coalesce();
		var fileMimeExt = Community.Mime.MimeMap.GetExtension(fileMime);

		// A name with no suffix gets the extension mapped from the MIME type; with no mapping the
		// whole name becomes "attachment", e.g. "report" with an unknown MIME gives "attachment".
		if (fileName.IsBlank() || !fileName.HasFileSuffix())
		{
			fileName = !fileMimeExt.IsBlank()
				? $"{fileName}.{fileMimeExt}"
				: "attachment";
		}

		// The file id comes from the name alone, so attachments sharing a name share a document
		// id.
		var fileId = fileName.GeneratePathKey();
		var fileVersion = 1;

		var fileVersionType = CommunicationDocumentFilePacketVersionTypes.Attachment;

		// The format prefers the original suffix, computed before the name was rewritten, and
		// falls back to the MIME extension.
		var fileFormat = fileExt.Coalesce(fileMimeExt).ToLowerOrNull().To<string, DocumentFilePacketFormat>();
		var fileMime2 = fileFormat.GetMimeType();

		{
			// Each attachment is stored as version 1; the link, file and version records share
			// fileId and all require Activity_Id.
			var value = new CommunicationRelatedDocumentFilePacket
			{
				Id = AggregateId(id, fileId, fileVersion.ToString()),
				Communication = { Id = Input.Activity_Id ?? throw new Community.Exceptions.ValueNotPreparedException($"{nameof(Input)}.{nameof(Input.Activity_Id)}") },
				DocumentFile =
				{
					Id = fileId,
					Name = fileName,
					Version = fileVersion.ToString(),
					VersionType = fileVersionType,
				}
			}.CreateIfValid(Serialize(Input));

			yield return value;
		}

		{
			var value = new DocumentFilePacket
			{
				Id = fileId,
				Name = fileName,
				Link =
				{
					Id = Input.Activity_Id ?? throw new Community.Exceptions.ValueNotPreparedException($"{nameof(Input)}.{nameof(Input.Activity_Id)}"),
				},
				ParentType = CommunicationDocumentFilePacket.TableType,
			}.CreateIfValid(Serialize(Input));

			yield return value;
		}

		{
			var value = new DocumentFileVersionPacket
			{
				Id = AggregateId(fileId, fileVersion.ToString()),
				Document =
				{
					Id = fileId,
				},
				Version = fileVersion.ToString(),
				Format = fileFormat,
				Date = new()
				{
					From = Input.CreatedOn,
				},
				Content =
				{
					Package = bodyPath,
					Mime = fileMime2,
				}
			}.CreateIfValid(Serialize(Input));

			yield return value;
		}
	}
}
