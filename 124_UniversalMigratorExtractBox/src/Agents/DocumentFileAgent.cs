using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.IO;
using System.Runtime.InteropServices;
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
	/// This is the same limit the merge in GetItemsAsync uses, so conversion and fetching run at
	/// the same parallelism.
	/// </summary>
	protected override int? Maximum_Concurrent_Items()
	{
		return AgentConcurrency.WebRequests;
	}

	public required Authorization_Scope<ImmutableArray<string>?> Include_Folders { protected get; init; }

	public required Include_DocumentDrive Include_DocumentDrive { protected get; init; }

	public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }

	public required Include_DocumentFolderCustomFieldValue Include_DocumentFolderCustomFieldValue { protected get; init; }

	public required Include_DocumentFile Include_DocumentFile { protected get; init; }

	public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }

	public required Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { protected get; init; }

	public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

	public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

	protected (string Id, string Tag) GetId(object? Input, string Id_Tag)
	{
		switch (Input)
		{
			case FileBase File:
				return (File.Id.GetDocumentFileId(Id_Tag), MigrationDbContextTables.DocumentFilePacket);
			case FolderBase Folder:
				return (Folder.Id.GetDocumentFolderId(Id_Tag), MigrationDbContextTables.DocumentFolderPacket);
		}

		// Any other input, including the null parent of a root, gives a null id and tag. Callers
		// get no exception for it.
		return (default!, default!);
	}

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
		switch (Input.Content)
		{
			case FileFull Content:
			{
				// File Id and tag.
				var FileId_Tag = GetId(Input.Content, Input.Id_Tag);
				var FileId = FileId_Tag.Id;
				var FileTag = FileId_Tag.Tag;

				// Parent Id and tag.
				var Parent_Id_Tag = GetParentId(Input);
				var Parent_Id = Parent_Id_Tag.Id;
				var Parent_Tag = Parent_Id_Tag.Tag;

				// Yield packet.
				yield return new DocumentFilePacket
					{
						// Parent
						Parent_Id = Parent_Id,
						Parent_Tag = Parent_Tag,
						Parent_DataSource_Ids = Input.Folder_Root!.GetDataSourceIds<Common.Box.Agents.Include_Any>(this),

						// Document
						Id = FileId,
						Tag = FileTag,
						DataSource_Ids = Content.GetDataSourceIds<Common.Box.Agents.Include_Any>(this),
						Name = Content.Name,
						LatestVersionId = Content.FileVersion?.Id,
						Revision = (long?)Content.Sequence_Id,
						ETag = Content.ETag,
						Description = Content.Description,
						IsCopyInstance = Content.Is_Copy_Instance,

						// Created
						Created_At = Content.Created_At,
						Created_By_Id = Content.Created_By?.Id.GetUserId(),
						Created_By_Name = Content.Created_By?.Name,
						Created_By_Login = null,
						Created_By_DataSource_Ids = Input.Folder_Root.GetDataSourceIds<Common.Box.Agents.Include_Any>(this),

						// Modified
						Modified_At = Content.Modified_At,
						Modified_By_Id = Content.Modified_By?.Id.GetUserId(),
						Modified_By_Name = Content.Modified_By?.Name,
						Modified_By_Login = null,
						Modified_By_DataSource_Ids = Input.Folder_Root.GetDataSourceIds<Common.Box.Agents.Include_Any>(this),
					}
					.WithTag(Input.Id_Tag);

				if (Include_DocumentDrive.IsEnabled())
				{
					yield return new DocumentFileDrivePacket
						{
							// Document
							Document_Id = FileId,
							Document_Tag = FileTag,
							DataSource_Ids = Input.Folder_Root!.GetDataSourceIds<Common.Box.Agents.Include_Any>(this),
							Name = Content.Name,
							Path = Input.FolderHierarchicalPath + '/' + Path.GetFileName(Content.Name),

							// File
							Revision = (long?)Content.Sequence_Id,
							ETag = Content.ETag,

							// Created
							Created_At = Content.Created_At,
							Created_By_Id = Content.Created_By?.Id.GetUserId(),
							Created_By_Name = Content.Created_By?.Name,
							Created_By_Login = null,
							Created_By_DataSource_Ids = Input.Folder_Root.GetDataSourceIds<Common.Box.Agents.Include_Any>(this),

							// Modified
							Modified_At = Content.Modified_At,
							Modified_By_Id = Content.Modified_By?.Id.GetUserId(),
							Modified_By_Name = Content.Modified_By?.Name,
							Modified_By_Login = null,
							Modified_By_DataSource_Ids = Input.Folder_Root.GetDataSourceIds<Common.Box.Agents.Include_Any>(this),
						}
						.WithTag(Input.Id_Tag);
				}

				// This uses the same condition as the comment fetch in GetItemsAsync, so a note
				// parent record exists exactly when comments are requested.
				if (Include_DocumentFileNote.IsEnabled() && Content.CommentCount is > 0)
				{
					yield return new DocumentFileNotePacket
						{
							// Parent (File or note)
							Parent_Id = FileId,
							Parent_Tag = FileTag,
							Parent_DataSource_Ids = Input.Folder_Root!.GetDataSourceIds<Common.Box.Agents.Include_Any>(this),

							// Created
							Created_At = Content.Created_At,
							Created_By_Id = Content.Created_By?.Id.GetUserId(),
							Created_By_Name = Content.Created_By?.Name,
							Created_By_Login = null,
							Created_By_DataSource_Ids = Input.Folder_Root.GetDataSourceIds<Common.Box.Agents.Include_Any>(this),

							// Modified
							Modified_At = Content.Modified_At,
							Modified_By_Id = Content.Modified_By?.Id.GetUserId(),
							Modified_By_Name = Content.Modified_By?.Name,
							Modified_By_Login = null,
							Modified_By_DataSource_Ids = Input.Folder_Root.GetDataSourceIds<Common.Box.Agents.Include_Any>(this),
						}
						.WithTag(Input.Id_Tag);
				}

				break;
			}
		}
	}

	/// <inheritdoc />
	protected override async IAsyncEnumerable<DocumentFileContext> GetItemsAsync(CancellationToken Token)
	{
		if (ApiClients.ApiClients.Any())
		{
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

			var chain = new ConcurrentStack<IAsyncEnumerable<DocumentFileContext>>();
			// Repeated root ids are removed in ExtractRootsAsync. With no configured folders, the
			// array is empty and only the starting context flows on.
			chain.Add(ExtractRootsAsync(Input, ImmutableCollectionsMarshal.AsImmutableArray(Include_Folders.TryGetValue().EmptyIfNull().ToArray()), ApiClients, Token));

			// Each pass merges every queued source up to AgentConcurrency.WebRequests at a time.
			// Items read here can push new sources onto the chain, so the loop repeats until no
			// source is left.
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
					// Every output is passed on before its follow-up requests are queued. This
					// includes error contexts and intermediate folder records.
					yield return Output;

					switch (Output.Content)
					{
						case FolderFull Content:
						{
							// Download folder contents.
							if (Include_DocumentFile.IsEnabled() || Include_DocumentFolder.IsEnabled())
							{
								// Listing children is needed for either files or subfolders. Which
								// records are kept is decided when items are converted.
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
						case FolderMini Content:
						{
							// Download folder contents.
							if (Include_DocumentFile.IsEnabled() || Include_DocumentFolder.IsEnabled())
							{
								// A FolderMini from a child listing is fetched again as a
								// FolderFull. That full folder then comes back through this switch
								// to have its items and metadata queued, so this takes two rounds
								// per level.
								chain.Add(ExtractFolderAsync(Output, Content, ApiClients, Token));
							}

							break;
						}
						// A failed request yields an error context that starts no further work.
						// Only the branch that failed stops, and the rest of the walk goes on.
						case Exception:
							break;
					}
				}
			}
		}

		yield break;
	}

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
				// Every lookup uses the first client only. A root that fails is reported as an
				// error, and the other roots still go on.
				Folder = await FolderEndpoint.GetAsync(ApiClient.BoxClient.Folders, RootId, Token).DefaultAwait();
			}
			catch (Exception Ex)
			{
				Ex.Ignore();
				Exception = Ex;
			}

			yield return Context.WithError(Exception);

			// IdSet keeps two configured ids that resolve to the same folder from being walked
			// twice. The error context above is yielded whether or not the lookup worked.
			if (Folder != null && IdSet.Add(Folder.Id))
			{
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

	private async IAsyncEnumerable<DocumentFileContext> ExtractFolderItemsAsync(DocumentFileContext Context, string FolderId, ApiClientInfoResults ApiClients, CancellationToken Token)
	{
		var ApiClient = ApiClients.ApiClients.First();

		var items = new List<Item>();
		Exception? Exception = default;

		try
		{
			// A blank id makes no request. Only the error context (with no exception) is yielded,
			// and no children follow.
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
			// Items that are neither a full file nor a folder mini are skipped. A folder mini
			// keeps the current folder as Parent until ExtractFolderAsync resolves it.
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
			// The path segment is the folder name, or the folder Id when the name is blank. For
			// example, a root then "Reports" then "Q1" gives FolderPath ["Reports", "Q1"].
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

		// If the request failed or Parent was neither a FileFull nor a FolderFull, Metadata stays
		// null and nothing is yielded.
		foreach (var Content in Metadata.EmptyIfNull())
		{
			// Parent is set to the file or folder the metadata was read for, so each value links
			// to its owner.
			yield return Context with
				{
					Content = Content,
					Parent = Parent,
					ObjectPath = Context.ObjectPath.Add(Content)
				};
		}
	}
}
