/*
 * Walks the Box folder tree down from the configured root folders and turns each item found into
 * migration packet frames. GetItemsAsync keeps a stack of pending listing streams and merges them
 * up to the web request limit. Each context it yields is handed on and, by its content type,
 * queues further listings: folder details, folder children, comments, versions and metadata.
 * ConvertItemAsync then maps each context to drive, folder, file, version, note, custom field
 * value or error frames. Ids are scoped by Id_Tag, which each root sets to its own folder id for
 * everything extracted below it.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.Json;
using Box.Sdk.Gen.Schemas;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Box.Agents;
using UniversalMigrator.Connectivity.Box;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Box.Agents;

/// <summary>
/// Migrates the complete Box folder/file hierarchy, recursively extracting folders, files,
/// notes, versions, metadata, and content (downloaded to a local temporary file).
/// </summary>
internal class DocumentFileAgent
	: Agent<DocumentFileContext, Include_Any>
{
	/// <summary>
	/// Items are converted no more concurrently than the web request limit that also bounds the
	/// listing merge in GetItemsAsync.
	/// </summary>
	protected override int? Maximum_Concurrent_Items()
	{
		return AgentConcurrency.WebRequests;
	}

	/// <summary>
	/// Root folder ids to extract; when no value is set the list is empty, so no roots are read and
	/// nothing is extracted.
	/// </summary>
	public required Authorization_Scope<ImmutableArray<string>?> Include_Folders { protected get; init; }

	public required Include_DocumentDrive Include_DocumentDrive { protected get; init; }

	public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }

	public required Include_DocumentFolderCustomFieldValue Include_DocumentFolderCustomFieldValue { protected get; init; }

	public required Include_DocumentFile Include_DocumentFile { protected get; init; }

	public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }

	public required Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { protected get; init; }

	public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

	/// <summary>
	/// Root of the local cache that ConvertVersionAsync downloads version content into.
	/// </summary>
	public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

	/// <summary>
	/// Template definitions, searched by template key to read the fields of a metadata instance.
	/// </summary>
	public required MetadataTemplateApiCache Templates { protected get; init; }

	/// <summary>
	/// Maps a Box file or folder to its scoped migration id and the table tag of its packet; any
	/// other input, including null, gives a null id and tag.
	/// </summary>
	protected (string Id, string Tag) GetId(object? Input, string Id_Tag)
	{
		switch (Input)
		{
			case FileBase File:
				return (File.Id.GetDocumentFileId(Id_Tag), MigrationDbContextTables.DocumentFilePacket);
			case FolderBase Folder:
				return (Folder.Id.GetDocumentFolderId(Id_Tag), MigrationDbContextTables.DocumentFolderPacket);
		}

		return (default!, default!);
	}

	/// <summary>
	/// Parent is set only on file contexts, fetched folder contexts and metadata contexts, so for
	/// other contexts this gives a null id.
	/// </summary>
	protected (string Id, string Tag) GetParentId(DocumentFileContext Input)
	{
		return GetId(Input.Parent, Input.Id_Tag);
	}

	protected (string Id, string Tag) GetContentId(DocumentFileContext Input)
	{
		return GetId(Input.Content, Input.Id_Tag);
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileContext Input, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		// Only the first API client is used, as in every extraction method below.
		var ApiClient = Context.ApiClients.First();
		var FolderPath = FolderNames.JoinFolderName(Input.FolderPath);

		switch (Input.Content)
		{
			// A request that failed is kept as error records on the item it was made for.
			case Exception Error:
			{
				var (Parent_Id, Parent_Tag) = GetParentId(Input);
				// Example: if listing the children of a fetched folder fails, that context's
				// Parent is the folder, so the errors attach to its folder packet; a failed root
				// fetch has no parent and gives unattached error frames.
				var Frames = Parent_Id.IsNotBlank() ? Frame.FromExceptions(Error, Parent_Id, Parent_Tag) : Frame.FromExceptions(Error);
				foreach (var Frame in Frames)
				{
					yield return Frame;
				}

				break;
			}
			// A chosen root stands for a drive; the folders and files under it are placed relative
			// to it.
			case FolderFull Content when Input.FolderPath.IsEmpty:
			{
				if (Include_DocumentDrive.IsEnabled())
				{
					yield return new Frame<DocumentDrivePacket>
					{
						Original =
						{
							Id = GetContentId(Input).Id,
							Subject = new[] { Content.Name, Content.Id }.WhereIsNotBlank().Coalesce(),
						},
						Source = { Content = Serialize(Content), View_Url = ApiClient.GetViewUrl(Content) },
					}.WithMeta(Content.CreatedAt, Content.CreatedBy, Content.ModifiedAt, Content.ModifiedBy).Create();
				}

				break;
			}
			// A non-root folder is placed by its path segments relative to the root, joined into
			// one relative path.
			case FolderFull Content:
			{
				if (Include_DocumentFolder.IsEnabled())
				{
					yield return new Frame<DocumentFolderPacket>
					{
						Original =
						{
							Id = GetContentId(Input).Id,
							Folder = { RelativePath = FolderPath },
						},
						Source = { Content = Serialize(Content), View_Url = ApiClient.GetViewUrl(Content) },
					}.WithMeta(Content.CreatedAt, Content.CreatedBy, Content.ModifiedAt, Content.ModifiedBy).Create();
				}

				break;
			}
			case FileFull Content:
			{
				// Computed outside the flag check because the version records below need the file
				// id even when file records are off.
				var FileId = GetContentId(Input).Id;

				if (Include_DocumentFile.IsEnabled())
				{
					// Box gives the full name and its extension apart; the name is stored without it.
					var Name = Content.Name ?? string.Empty;
					var Extension = Content.Extension ?? string.Empty;
					// Example: Name "report.PDF" with Extension "pdf" becomes "report"; "a.tar.gz"
					// with "gz" becomes "a.tar"; a blank extension or a name not ending in it is
					// left as is.
					if (Extension.IsNotBlank() && Name.EndsWith("." + Extension, StringComparison.OrdinalIgnoreCase))
					{
						Name = Name[..^(Extension.Length + 1)];
					}

					yield return new Frame<DocumentFilePacket>
					{
						Original =
						{
							Id = FileId,
							Folder = { RelativePath = FolderPath },
							File = { Name = Name, Extension = Extension },
						},
						Source = { Content = Serialize(Content), View_Url = ApiClient.GetViewUrl(Content) },
					}.WithMeta(Content.CreatedAt, Content.CreatedBy, Content.ModifiedAt, Content.ModifiedBy).Create();
				}

				// Box lists only the earlier versions of a file, so the current one comes from the
				// file itself.
				if (Include_DocumentFileVersion.Includes_Version(true))
				{
					// When the file gives no current version id, the file id stands in for it, so
					// the current version still gets an id of its own kind.
					var VersionId = (Content.FileVersion?.Id ?? Content.Id).GetDocumentFileVersionId(Input.Id_Tag);
					// A null Box version id downloads the file's current content.
					await foreach (var Frame in ConvertVersionAsync(Content, Content.Id, null, FileId, VersionId, Content.ModifiedAt, Content.ModifiedBy, ApiClient).DefaultAwait())
					{
						yield return Frame;
					}
				}

				break;
			}
			// Listed versions inherit File from the file context they were listed for; a version
			// without it produces nothing.
			case FileVersionFull Content when Input.File is { } File:
			{
				if (Include_DocumentFileVersion.Includes_Version(false))
				{
					// Built the same way as the file record's id in the same root, so the version
					// links to that file packet.
					var FileId = File.Id.GetDocumentFileId(Input.Id_Tag);
					var VersionId = Content.Id.GetDocumentFileVersionId(Input.Id_Tag);
					await foreach (var Frame in ConvertVersionAsync(Content, File.Id, Content.Id, FileId, VersionId, Content.ModifiedAt, Content.ModifiedBy, ApiClient).DefaultAwait())
					{
						yield return Frame;
					}
				}

				break;
			}
			// Comments are notes on the file they were made on.
			case CommentFull Content when Input.File is { } File:
			{
				if (Include_DocumentFileNote.IsEnabled())
				{
					yield return new Frame<NotePacket>
					{
						Original =
						{
							Id = Frame.PrefixId(MigrationDbContextTables.NotePacket, Content.Id),
							Parent = PolymorphicIds.From(File.Id.GetDocumentFileId(Input.Id_Tag), MigrationDbContextTables.DocumentFilePacket),
							Description = TextMember.FromText(Content.Message),
							Date = Content.CreatedAt,
						},
						Source = { Content = Serialize(Content) },
					}.WithMeta(Content.CreatedAt, Content.CreatedBy, Content.ModifiedAt, null).Create();
				}

				break;
			}
			// Each field of a template instance is a custom field value of the file or folder it is
			// on, read against the template's definition of that field.
			case Metadata Content:
			{
				var (Parent_Id, Parent_Tag) = GetParentId(Input);
				// Any parent that is not a file, including a folder or a null parent, is gated by
				// the folder custom field flag.
				var IsEnabled = Parent_Tag == MigrationDbContextTables.DocumentFilePacket
					? Include_DocumentFileCustomFieldValue.IsEnabled()
					: Include_DocumentFolderCustomFieldValue.IsEnabled();

				// The "$template" entry of the instance data names the template, whose field list
				// says which other entries to read.
				if (IsEnabled && Content.ExtraData is { } Data && Data.TryGetValue("$template", out var TemplateKey))
				{
					// A key with no matching template gives no fields, so nothing is produced for
					// that instance.
					var Template = await Templates.FirstOrDefaultAsync(x => x.TemplateKey == TemplateKey.GetString()).DefaultAwait();

					foreach (var Field in (Template?.Fields).EmptyIfNull())
					{
						if (Field.Key is { } Key && Data.TryGetValue(Key, out var Value))
						{
							// A multiple-choice field gives one value for each choice.
							var Values = Value.ValueKind == JsonValueKind.Array ? Value.EnumerateArray().ToList() : [Value];
							foreach (var (Index, Item) in Values.Index())
							{
								// Strings are taken unquoted; other kinds keep their JSON text, so
								// 42 becomes "42".
								var Text = Item.ValueKind == JsonValueKind.String ? Item.GetString() : Item.GetRawText();
								yield return new Frame<CustomFieldValuePacket>
								{
									Original =
									{
										Id = Frame.PrefixId(Parent_Id, Field.Id ?? Key, $"{Index}"),
										Parent = PolymorphicIds.From(Parent_Id, Parent_Tag),
										CustomFieldDefinition = { Id = AgentExtensions.GetMetadataTemplateFieldId(Parent_Tag, Field.Id) },
										Value = Text ?? string.Empty,
									},
									Source = { Content = Serialize(Content) },
								}.Create();
							}
						}
					}
				}

				break;
			}
		}
	}

	/// <summary>
	/// Downloads one version of a file into the document cache (once; a copy already there with the
	/// same date is kept) and gives its record, after error records for a failed download.
	/// </summary>
	private async IAsyncEnumerable<object> ConvertVersionAsync(object Source, string BoxFileId, string? BoxVersionId, string FileId, string VersionId, DateTimeOffset? ModifiedAt, UserMini? ModifiedBy, ApiClient ApiClient)
	{
		// The cache path is the cache root plus the folder segments derived from the version id
		// plus a file name made safe from that id.
		var Path = Include_DocumentContent_CachePath.JoinPath([.. DocumentContentPacket.FolderizeId(VersionId), ApiClientPathHelper.SafeFileName(VersionId)]);

		// A failed download is returned rather than thrown, so the records after it are still
		// produced.
		var Error = await new DocumentFileComparer { FullPath = Path, Updated_At = ModifiedAt }
			.AcquireAsync(() => FileEndpoint.DownloadAsync(ApiClient.BoxClient.Downloads, BoxFileId, BoxVersionId)!)
			.DefaultAwait();

		// Error frames are attached to the version id; the version record below follows even after
		// a failure and still points at Path.
		foreach (var Frame in Frame.FromExceptions(Error!, VersionId, MigrationDbContextTables.DocumentFileVersionPacket))
		{
			yield return Frame;
		}

		yield return new Frame<DocumentFileVersionPacket>
		{
			Original =
			{
				Id = VersionId,
				DocumentFile = { Id = FileId },
				Content = { FromPath = Path },
				Date = ModifiedAt,
			},
			Source = { Content = Serialize(Source) },
		}.WithMeta(ModifiedAt, ModifiedBy, ModifiedAt, ModifiedBy).Create();
	}

	/// <inheritdoc />
	protected override async IAsyncEnumerable<DocumentFileContext> GetItemsAsync(CancellationToken Token)
	{
		// With no API client configured nothing is extracted.
		if (ApiClients.ApiClients.Any())
		{
			// Seed context with nothing set; the GUID tag is used only by contexts made straight
			// from it, since each root replaces it with its folder id.
			var Input = new DocumentFileContext
			{
				Content = null,
				Folder_Root = null,
				Parent = null,
				File = null,
				Folder = null,
				Version = null,
				FolderPath = ImmutableArray<string>.Empty,
				ObjectPath = ImmutableArray<object>.Empty,
				Id_Tag = Guid.NewGuid().ToString()
			};

			// Pending listing streams; new ones are pushed while earlier ones are still being
			// read.
			var chain = new ConcurrentStack<IAsyncEnumerable<DocumentFileContext>>();
			chain.Add(ExtractRootsAsync(Input, ImmutableCollectionsMarshal.AsImmutableArray(Include_Folders.TryGetValue().EmptyIfNull().ToArray()), ApiClients, Token));

			// Repeats while streams remain, so any pushed after a pass has ended are still read.
			while (chain.Any())
			{
				// Enum.
				await foreach (var Output in chain
					               .GetConsumingEnumerable()
					               .MergeAsync(
						               () => AgentConcurrency.WebRequests,
						               null)
					               .WhereIsNotNull()
					               .DefaultAwait())
				{
					// Each context is passed on before its follow-up listings are queued.
					yield return Output;

					switch (Output.Content)
					{
						// Full folders come from a root or from ExtractFolderAsync; their children
						// are listed only when files or folders are being extracted.
						case FolderFull Content:
						{
							// Download folder contents.
							if (Include_DocumentFile.IsEnabled() || Include_DocumentFolder.IsEnabled())
							{
								chain.Add(ExtractFolderItemsAsync(Output, Content, ApiClients, Token));
							}

							// Folder metadata.
							if (Include_DocumentFolderCustomFieldValue.IsEnabled())
							{
								chain.Add(ExtractMetadataAsync(Output, Content, ApiClients, Token));
							}

							break;
						}
						case FileFull Content:
						{
							// Document comments (notes).
							if (Include_DocumentFileNote.IsEnabled() && Content.CommentCount is > 0)
							{
								chain.Add(ExtractCommentsAsync(Output, Content, ApiClients, Token));
							}

							// Document versions.
							if (Include_DocumentFileVersion.IsEnabled())
							{
								chain.Add(ExtractVersionsAsync(Output, Content, ApiClients, Token));
							}

							// Document metadata.
							if (Include_DocumentFileCustomFieldValue.IsEnabled())
							{
								chain.Add(ExtractMetadataAsync(Output, Content, ApiClients, Token));
							}

							break;
						}
						// Folders from a child listing carry too little detail, so they are
						// fetched in full; the fetched FolderFull comes back through this loop and
						// has its own children listed.
						case FolderMini Content:
						{
							// Download folder contents.
							if (Include_DocumentFile.IsEnabled() || Include_DocumentFolder.IsEnabled())
							{
								chain.Add(ExtractFolderAsync(Output, Content, ApiClients, Token));
							}

							break;
						}
						// Error contexts were already passed on and lead to no further listing.
						case Exception:
							break;
					}
				}
			}
		}

		yield break;
	}

	/// <summary>
	/// Fetches each configured root in order; a root id seen twice in the fetched results is
	/// yielded only once.
	/// </summary>
	protected async IAsyncEnumerable<DocumentFileContext> ExtractRootsAsync(DocumentFileContext Context, ImmutableArray<string> RootIds, ApiClientInfoResults ApiClients, CancellationToken Token)
	{
		var ApiClient = ApiClients.ApiClients.First();
		var IdSet = new HashSet<string>();

		foreach (var RootId in RootIds)
		{
			FolderFull? Folder = default;
			Exception? Exception = default;

			try
			{
				Folder = await FolderEndpoint.GetAsync(ApiClient.BoxClient.Folders, RootId, Token).DefaultAwait();
			}
			catch (Exception Ex)
			{
				Ex.Ignore();
				Exception = Ex;
			}

			// Yielded for every root, fetched or not, so a failed root still reaches conversion as
			// an error.
			yield return Context.WithError(Exception);

			if (Folder != null && IdSet.Add(Folder.Id))
			{
				// The root's own id becomes the Id_Tag of every context derived from it below.
				yield return Context with
					{
						Content = Folder,
						Folder_Root = Folder,
						ObjectPath = Context.ObjectPath.Add(Folder),
						FolderPath = ImmutableArray<string>.Empty,
						Id_Tag = Folder.Id /* Root folders only */
					};
			}
		}
	}

	private IAsyncEnumerable<DocumentFileContext> ExtractFolderItemsAsync(DocumentFileContext Context, FolderMini Input, ApiClientInfoResults ApiClients, CancellationToken Token)
		=> ExtractFolderItemsAsync(Context, Input.Id, ApiClients, Token);

	/// <summary>
	/// A blank folder id makes no request and yields only the WithError context.
	/// </summary>
	private async IAsyncEnumerable<DocumentFileContext> ExtractFolderItemsAsync(DocumentFileContext Context, string FolderId, ApiClientInfoResults ApiClients, CancellationToken Token)
	{
		var ApiClient = ApiClients.ApiClients.First();

		var items = new List<Item>();
		Exception? Exception = default;

		try
		{
			if (FolderId.IsNotBlank())
			{
				items = await ItemEndpoint.GetChildrenQuery(ApiClient.BoxClient.Folders, FolderId).ToListAsync(Token).DefaultAwait();
			}
		}
		catch (Exception Ex)
		{
			Ex.Ignore();
			Exception = Ex;
		}

		yield return Context.WithError(Exception);

		foreach (var Content in items)
		{
			// Files get Parent and File set to themselves so their comments, versions and metadata
			// link back to them; they keep the folder's path.
			switch (Content.FileFull)
			{
				case not null:
					yield return Context with
						{
							Content = Content.FileFull,
							ObjectPath = Context.ObjectPath.Add(Content.FileFull),
							Parent = Content.FileFull,
							File = Content.FileFull
						};

					break;
				case null:
					// Child folders change only Content and ObjectPath; Parent and FolderPath are
					// set when ExtractFolderAsync fetches them, and entries that are neither file
					// nor folder are skipped.
					switch (Content.FolderMini)
					{
						case not null:
							yield return Context with
								{
									Content = Content.FolderMini,
									ObjectPath = Context.ObjectPath.Add(Content.FolderMini)
								};

							break;
					}

					break;
			}
		}
	}

	private IAsyncEnumerable<DocumentFileContext> ExtractVersionsAsync(DocumentFileContext Context, FileBase Input, ApiClientInfoResults ApiClients, CancellationToken Token)
		=> ExtractVersionsAsync(Context, Input.Id, ApiClients, Token);

	/// <summary>
	/// Each listed version becomes its own context with Version set, keeping File from the file
	/// context so ConvertItemAsync can link it.
	/// </summary>
	private async IAsyncEnumerable<DocumentFileContext> ExtractVersionsAsync(DocumentFileContext Context, string FileId, ApiClientInfoResults ApiClients, CancellationToken Token)
	{
		var ApiClient = ApiClients.ApiClients.First();

		var versions = new List<FileVersionFull>();
		Exception? Exception = default;

		try
		{
			if (FileId.IsNotBlank())
			{
				versions = await FileVersionEndpoint.GetQuery(ApiClient.BoxClient.FileVersions, FileId).ToListAsync(Token).DefaultAwait();
			}
		}
		catch (Exception Ex)
		{
			Ex.Ignore();
			Exception = Ex;
		}

		yield return Context.WithError(Exception);

		foreach (var Content in versions)
		{
			yield return Context with
				{
					Content = Content,
					ObjectPath = Context.ObjectPath.Add(Content),
					Version = Content
				};
		}
	}

	private IAsyncEnumerable<DocumentFileContext> ExtractCommentsAsync(DocumentFileContext Context, FileBase Input, ApiClientInfoResults ApiClients, CancellationToken Token)
		=> ExtractCommentsAsync(Context, Input.Id, ApiClients, Token);

	/// <summary>
	/// Each comment becomes its own context; File and Parent stay those of the file context.
	/// </summary>
	private async IAsyncEnumerable<DocumentFileContext> ExtractCommentsAsync(DocumentFileContext Context, string FileId, ApiClientInfoResults ApiClients, CancellationToken Token)
	{
		var ApiClient = ApiClients.ApiClients.First();

		var comments = new List<CommentFull>();
		Exception? Exception = default;

		try
		{
			if (FileId.IsNotBlank())
			{
				comments = await FileCommentEndpoint.GetQuery(ApiClient.BoxClient.Comments, FileId).ToListAsync(Token).DefaultAwait();
			}
		}
		catch (Exception Ex)
		{
			Ex.Ignore();
			Exception = Ex;
		}

		yield return Context.WithError(Exception);

		foreach (var Content in comments)
		{
			// Return content.
			yield return Context with
				{
					Content = Content,
					ObjectPath = Context.ObjectPath.Add(Content)
				};
		}
	}

	private IAsyncEnumerable<DocumentFileContext> ExtractFolderAsync(DocumentFileContext Context, FolderMini Input, ApiClientInfoResults ApiClients, CancellationToken Token)
		=> ExtractFolderAsync(Context, Input.Id, ApiClients, Token);

	/// <summary>
	/// Fetches one folder in full and makes it the Parent and Folder of the contexts derived from
	/// it.
	/// </summary>
	private async IAsyncEnumerable<DocumentFileContext> ExtractFolderAsync(DocumentFileContext Context, string FolderId, ApiClientInfoResults ApiClients, CancellationToken Token)
	{
		var ApiClient = ApiClients.ApiClients.First();

		FolderFull? Folder = default;
		Exception? Exception = default;

		try
		{
			if (FolderId.IsNotBlank())
			{
				Folder = await FolderEndpoint.GetAsync(ApiClient.BoxClient.Folders, FolderId, Token).DefaultAwait();
			}
		}
		catch (Exception Ex)
		{
			Ex.Ignore();
			Exception = Ex;
		}

		yield return Context.WithError(Exception);

		if (Folder != null)
		{
			// The path segment is the folder name, or its id when the name is blank; e.g. a folder
			// "Reports" under path ["A"] gets path ["A","Reports"].
			var Id = new[] { Folder.Name, Folder.Id }.WhereIsNotBlank().Coalesce()!;

			// Return content as folder.
			yield return Context with
				{
					Content = Folder,
					Parent = Folder,
					Folder = Folder,
					ObjectPath = Context.ObjectPath.Add(Folder),
					FolderPath = Context.FolderPath.Add(Id)
				};
		}
	}

	/// <summary>
	/// Lists metadata instances of a full file or folder; any other parent makes no request and
	/// yields only the WithError context.
	/// </summary>
	private async IAsyncEnumerable<DocumentFileContext> ExtractMetadataAsync(DocumentFileContext Context, object Parent, ApiClientInfoResults ApiClients, CancellationToken Token)
	{
		var ApiClient = ApiClients.ApiClients.First();

		ImmutableArray<Metadata>? Metadata = default;
		Exception? Exception = default;

		try
		{
			switch (Parent)
			{
				case FileFull File:
					Metadata = await MetadataEndpoint.GetMetadataAsync(ApiClient.BoxClient.FileMetadata, File.Id, Token).DefaultAwait();

					break;
				case FolderFull Folder:
					Metadata = await MetadataEndpoint.GetMetadataAsync(ApiClient.BoxClient.FolderMetadata, Folder.Id, Token).DefaultAwait();

					break;
			}
		}
		catch (Exception Ex)
		{
			Ex.Ignore();
			Exception = Ex;
		}

		yield return Context.WithError(Exception);

		foreach (var Content in Metadata.EmptyIfNull())
		{
			// Parent is set to the file or folder so GetParentId can place each field value on it.
			yield return Context with
				{
					Content = Content,
					Parent = Parent,
					ObjectPath = Context.ObjectPath.Add(Content)
				};
		}
	}
}
