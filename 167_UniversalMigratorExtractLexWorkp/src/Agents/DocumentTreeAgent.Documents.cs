using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LexWorkplace;
using UniversalMigrator.Connectivity.LexWorkplace.Endpoints;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

/// <summary>
/// The rows of the documents met in the tree: a document file with its custom values, tags and
/// note; each of its versions with its content; and an e-mail as a file of the e-mail category with
/// its content as its one version.
/// </summary>
/// <remarks>
/// Written for the dispatch in DocumentTreeAgent.SettingsAndDispatch.cs: the repeat of this class that held these
/// conversions (EvleNix/…/DocumentTreeAgent.cs, left out of the build) writes packet members that
/// exist nowhere; these follow what it writes with the members that do.
/// </remarks>
internal partial class DocumentTreeAgent
{
	protected async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileJson Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		var Id = GetDocumentId(Input.Id);
		var Type = MigrationDbContextTables.DocumentFilePacket;
		var (Name, Extension) = GetFileName(Input.FileName);

		if (Include_DocumentFile.IsEnabled())
		{
			yield return new Frame<DocumentFilePacket>
			{
				Original =
				{
					Status = GetStatus(Input.IsDeleted),
					Id = Id,
					File = { Name = Name, Extension = Extension },
					Folder = { RelativePath = FolderNames.JoinFolderName(Context.FolderPath) },
					Parent = PolymorphicIds.From(Context.DocumentContent_Parent_Id, Context.DocumentContent_Parent_Type),
					DocumentCategory = { Id = Input.DocumentTypeId is { } DocumentTypeId ? GetDocumentTypeId(DocumentTypeId) : "" },
					Created = { At = Input.CreatedAt, By = PolymorphicIds.FromUser(GetUserId_FromName(Input.CreatedBy, GroupUserCache_ByName)) },
					Updated = { At = Input.LastModified },
				},
				Source =
				{
					Content = SerializeToString(Input),
					View_Url = GetViewUrl(Input),
				},
			}.Create();
		}

		// The status is a choice of the fixed status field (see StaticDataAgent and DocumentStatusAgent).
		if (Include_DocumentFileCustomFieldValue.IsEnabled() && Input.DocumentStatusId is { } DocumentStatusId)
		{
			var DefinitionId = GetStaticCustomFieldDefinitionId(Type, CustomFieldDefinitionPacketNames.Custom_Status);
			yield return new Frame<CustomFieldValuePacket>
			{
				Original =
				{
					Id = Frame.AggregateId(Id, DefinitionId),
					Value = GetDocumentStatusId(DocumentStatusId),
					Parent = PolymorphicIds.From(Id, Type),
					CustomFieldDefinition = { Id = DefinitionId },
				},
			}.CreateIfValid();
		}

		if (Include_TagRelatedDocumentFile.IsEnabled())
		{
			foreach (var TagId in Input.Tags.EmptyIfNull().Select(x => GetDocumentTagId(x.Id)).Distinct())
			{
				yield return new Frame<TagRelatedEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Id, TagId),
						Tag = { Id = TagId },
						RelatedTo = PolymorphicIds.From(Id, Type),
					},
				}.CreateIfValid();
			}
		}

		if (Include_DocumentFileNote.IsEnabled())
		{
			yield return new Frame<NotePacket>
			{
				Original =
				{
					Id = Id,
					Description = TextMember.FromText(Input.Notes),
					Parent = PolymorphicIds.From(Id, Type),
				},
			}.CreateIfValid();
		}
	}

	/// <summary>
	/// A version of the context's document, its content downloaded into the cache (a few at a time,
	/// see <see cref="DocumentTreeAgentDownloadLimiter"/>) when content is wanted; a failed download
	/// is emitted as an error of the version, which is still emitted.
	/// </summary>
	protected async IAsyncEnumerable<object> ConvertItemAsync(DocumentVersionJson Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		var Id = GetDocumentVersionId(Input.VersionId ?? $"{Input.DocumentId}-{Input.VersionNumber}");
		var (Name, Extension) = GetFileName(Context.DocumentContent_Document?.FileName);

		if (Include_DocumentFileVersion.IsEnabled())
		{
			var Content_Path = string.Empty;
			await foreach (var Item in DownloadAsync(Id, Extension, Input.CreatedAt, () => AgentContext.ApiClient.DocumentFileVersion.DownloadAsync(Input.DocumentId, Input.VersionId, InputContext.Token), x => Content_Path = x, InputContext.Token).DefaultAwait())
				yield return Item;

			yield return new Frame<DocumentFileVersionPacket>
			{
				Original =
				{
					Id = Id,
					DisplayOrder = Input.VersionNumber,
					DocumentFile = { Id = GetDocumentId(Input.DocumentId) },
					File = { Name = Name, Extension = Extension },
					Content = { FromPath = Content_Path },
					Date = Input.CreatedAt,
					Created = { At = Input.CreatedAt, By = PolymorphicIds.FromUser(GetUserId_FromName(Input.CreatedBy, GroupUserCache_ByName)) },
				},
				Source = { Content = SerializeToString(Input) },
			}.Create();
		}

		if (Include_DocumentFileVersionNote.IsEnabled())
		{
			yield return new Frame<NotePacket>
			{
				Original =
				{
					Id = Id,
					Description = TextMember.FromText(Input.Comment),
					Parent = PolymorphicIds.From(Id, MigrationDbContextTables.DocumentFileVersionPacket),
				},
			}.CreateIfValid();
		}
	}

	/// <summary>
	/// An e-mail of a matter: a file of the e-mail category with its sender, recipients and subject
	/// as values of the fixed e-mail fields, and its message as its one version.
	/// </summary>
	protected async IAsyncEnumerable<object> ConvertItemAsync(EmailJson Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		var Id = GetEmailId(Input.Id);
		var Type = MigrationDbContextTables.DocumentFilePacket;
		var (Name, Extension) = Input.OriginalFileName.IsNotBlank() ? GetFileName(Input.OriginalFileName) : FileNames.DeduplicateExtension(FileNames.EmailFileName(Input.Date, Input.SubjectLine ?? ""));

		if (Include_DocumentFile.IsEnabled())
		{
			yield return new Frame<DocumentFilePacket>
			{
				Original =
				{
					Status = GetStatus(Input.IsDeleted),
					Id = Id,
					File = { Name = Name, Extension = Extension },
					Folder = { RelativePath = FolderNames.JoinFolderName(Context.FolderPath) },
					Parent = PolymorphicIds.From(Context.DocumentContent_Parent_Id, Context.DocumentContent_Parent_Type),
					DocumentCategory = { Id = VirtualRecords.DocumentCategory.Email.Id },
					Date = Input.Date,
				},
				Source =
				{
					Content = SerializeToString(Input),
					View_Url = GetViewUrl(Input),
				},
			}.Create();
		}

		if (Include_DocumentFileCustomFieldValue.IsEnabled())
		{
			foreach (var (FieldName, Value) in new[]
			{
				(CustomFieldDefinitionPacketNames.Email_From, Input.EmailFrom),
				(CustomFieldDefinitionPacketNames.Email_To, Input.EmailTo),
				(CustomFieldDefinitionPacketNames.Email_Subject, Input.SubjectLine),
			})
			{
				var DefinitionId = GetStaticCustomFieldDefinitionId(Type, FieldName);
				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Id, DefinitionId),
						Value = Value,
						Parent = PolymorphicIds.From(Id, Type),
						CustomFieldDefinition = { Id = DefinitionId },
					},
				}.CreateIfValid();
			}
		}

		if (Include_DocumentFileNote.IsEnabled())
		{
			yield return new Frame<NotePacket>
			{
				Original =
				{
					Id = Id,
					Description = TextMember.FromText(Input.Notes),
					Parent = PolymorphicIds.From(Id, Type),
				},
			}.CreateIfValid();
		}

		if (Include_DocumentFileVersion.IsEnabled())
		{
			var Content_Path = string.Empty;
			await foreach (var Item in DownloadAsync(Id, Extension, Input.Date, () => AgentContext.ApiClient.EmailFile.DownloadAsync(Input.Id, InputContext.Token)!, x => Content_Path = x, InputContext.Token).DefaultAwait())
				yield return Item;

			yield return new Frame<DocumentFileVersionPacket>
			{
				Original =
				{
					Id = Id,
					DisplayOrder = DocumentFileVersionPackets.FirstDisplayOrder,
					DocumentFile = { Id = Id },
					File = { Name = Name, Extension = Extension },
					Content = { FromPath = Content_Path },
					Date = Input.Date,
				},
			}.Create();
		}
	}

	/// <summary>
	/// Downloads one content into the cache, unless it is there already, and hands its path on;
	/// without a cache path nothing is downloaded and the path stays empty.
	/// </summary>
	private async IAsyncEnumerable<object> DownloadAsync(string Id, string Extension, DateTimeOffset? Updated_At, Func<Task<TemporaryFile?>> GetContent, Action<string> SetPath, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token)
	{
		if (Include_DocumentContent_CachePath.IsEnabled())
		{
			var FullPath = Include_DocumentContent_CachePath.JoinPath([.. DocumentContentPacket.FolderizeId(Id), new[] { Id, Extension }.WhereIsNotBlank().JoinDot(1)]);
			Exception? Error;
			using (await DownloadLimiter.Limiter.AcquireAsync(1, Token).DefaultAwait())
				Error = await new DocumentFileComparer { FullPath = FullPath, Updated_At = Updated_At }.AcquireAsync(GetContent).DefaultAwait();

			if (Error is null)
				SetPath(FullPath);
			else
				foreach (var Item in Frame.FromExceptions(Error, Id, MigrationDbContextTables.DocumentFileVersionPacket))
					yield return Item;
		}
	}

	/// <summary>
	/// The name without its extension, and the extension without its dot.
	/// </summary>
	private static (string Name, string Extension) GetFileName(string? FileName) =>
		FileNames.DeduplicateExtension(Path.GetFileNameWithoutExtension(FileName.EmptyIfNull()), Path.GetExtension(FileName.EmptyIfNull()).TrimStart('.'));
}
