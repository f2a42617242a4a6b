/*
 * Walks a document tree through the Pelvato API and turns each node into packet frames: matters
 * first, then the folders and files under each matter, then the versions of each file.
 * GetItemsAsync seeds a stack of async streams with the matter list. Every context it yields is
 * passed on to the converter, and that context's content type decides which child-listing stream
 * is pushed next. ConvertItemAsync dispatches on the content type to build folder, file or version
 * frames, and downloads version content to a cached path when needed. Each listing step yields an
 * error-carrying context before its children, and contexts whose content is an exception are
 * passed through as output.
 */
using System.IO;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Common.Pelvato.Caching;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Extract.Pelvato.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Entities;

#nullable enable
namespace UniversalMigrator.Extract.Pelvato.Agents;
internal class DocumentTreeAgent : Agent<DocumentTreeContext, Include_Any>
{
	public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }

	public required Include_DocumentFile Include_DocumentFile { protected get; init; }

	public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

	public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }

	public required MatterApiCache Matters { protected get; init; }
	public required UserPersonApiCache_ByUserId UserPersonApiCache_ByUserId { protected get; init; }

	/// <summary>
	/// This limit also serves as the merge width in GetItemsAsync, because
	/// base.Maximum_Concurrent_Items() is tried there first and falls back to the same value.
	/// </summary>
	protected override int? Maximum_Concurrent_Items() => AgentConcurrency.Fragile;

	/// <summary>
	/// Removes every leading period, so "..pdf" becomes "pdf", and a null extension becomes empty;
	/// any later periods are kept.
	/// </summary>
	private static string GetFileNameExtension(DocumentFileItemJson Input)
	{
		var fileExtension = Input.FileExtension ?? string.Empty;
		while (fileExtension.StartsWith(CharExtension.CommonCharacters.Period, System.StringComparison.InvariantCultureIgnoreCase))
			fileExtension = fileExtension[1..];
		return fileExtension;
	}
	/// <summary>
	/// Combines the matter, parent folder and file ids, so file frames and the version frames that
	/// reference them get the same id.
	/// </summary>
	private static string GetDocumentFileId(DocumentFileItemJson Input)
		=> Frame.AggregateId(Input.MatterId, Input.ParentFolderId, Input.Id);

	/// <summary>
	/// Matters produce no frames here, and a version only converts when the context carries its
	/// owning file in Path_File. Any other content, or a version without a file, leaves the empty
	/// stream.
	/// </summary>
	protected override IAsyncEnumerable<object?> ConvertItemAsync(DocumentTreeContext Input, QueryExtractorInputContext InputContext)
	{
		var output = AsyncEnumerable.Empty<object?>();

		switch (Input.Content)
		{
			case MatterJson:
				break;
			case DocumentFolderItemJson Folder:
				{
					output = ConvertItemAsync(Folder, Input, InputContext);
					break;
				}
			case DocumentFileItemJson File:
				{
					output = ConvertItemAsync(File, Input, InputContext);
					break;
				}
			case DocumentFileVersionJson Version when Input.Path_File is { } DocumentFile:
				{
					output = ConvertItemAsync(Version, DocumentFile, Input, InputContext);
					break;
				}
			case Exception Exception:
				{
					output = ConvertItemAsync(Exception, Input, InputContext);
					break;
				}
		}

		return output;
	}
	protected async IAsyncEnumerable<object?> ConvertItemAsync(DocumentFolderItemJson Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext)
	{
		// A null id becomes empty rather than failing the frame.
		var documentFolderId = Input.Id ?? string.Empty;

		// The context's FolderPath already ends with this folder's own name, because
		// ExtractDocumentContentAsync appends it when the folder is listed.
		if (Include_DocumentFolder.IsEnabled())
			yield return new Frame<DocumentFolderPacket>()
			{
				Original =
				{
					Id = documentFolderId,
					Folder =
					{
						RelativePath = FolderNames.JoinFolderName(Context.FolderPath),
					},
					Parent = PolymorphicIds.From(Input.MatterId ?? string.Empty, MigrationDbContextTables.MatterPacket),
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			}.Create();
	}
	protected async IAsyncEnumerable<object?> ConvertItemAsync(DocumentFileItemJson Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext)
	{
		var documentFileId = GetDocumentFileId(Input);

		if (Include_DocumentFile.IsEnabled())
		{
			var DocumentFileExtension = GetFileNameExtension(Input);
			// Uses the PersonId of the first user-person cache entry found for the owner id, and
			// an empty creator id when there is none.
			var createdById = UserPersonApiCache_ByUserId.ByIds[Input.OwnerId].FirstOrDefault()?.PersonId ?? string.Empty;

			// RelativePath is the containing folder's path, since file contexts do not add their
			// own name to FolderPath.
			yield return new Frame<DocumentFilePacket>()
			{
				Original =
				{
					Id = documentFileId,
					Folder =
					{
						RelativePath = FolderNames.JoinFolderName(Context.FolderPath),
					},
					File =
					{
						Name = Input.Name ?? string.Empty,
						Extension = DocumentFileExtension,
					},
					Parent = PolymorphicIds.From(Input.MatterId ?? string.Empty, MigrationDbContextTables.MatterPacket),
					Created =
					{
						At = Input.DateCreated,
						By = PolymorphicIds.FromUser(createdById),
					},
					Updated =
					{
						At = Input.DateModified,
					},
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			}.Create();
		}
	}
	protected async IAsyncEnumerable<object?> ConvertItemAsync(DocumentFileVersionJson Input, DocumentFileItemJson DocumentFile, DocumentTreeContext Context, QueryExtractorInputContext InputContext)
	{
		if (!Include_DocumentFileVersion.IsEnabled())
			yield break;

		var documentFileId = GetDocumentFileId(DocumentFile);
		// Each version's packet id is the file id combined with its version number, so versions of
		// one file differ only by number.
		var packetId = Frame.AggregateId(documentFileId, $"{Input.VersionNumber}");

		var documentFileVersionErrorStatus = PacketStatus.Good;
		var documentFileVersionErrorMessages = string.Empty;

		var clientTimestamp = Input.ClientTimestamp;

		// Builds the target path from the content root, the folder segments derived from the file
		// id, and the file id combined with a five-digit version and the extension; version 7 of a
		// "pdf" file ends in "00007.pdf".
		var packetContentPath = Include_DocumentContent.JoinPath(
			[
				DocumentContentPacket.ContentRoot,
				.. DocumentContentPacket.FolderizeId(documentFileId),
				Frame.AggregateId(DocumentFile.Id ?? string.Empty, $"{Input.VersionNumber:D5}.{GetFileNameExtension(DocumentFile)}"),
			]);

		// The comparer receives the target path, client timestamp and size, and its ShouldAcquire
		// answer decides whether a download is attempted.
		var comparer = new DocumentFileComparer()
		{
			FullPath = packetContentPath,

			Updated_At = clientTimestamp,
			Size = Input.Size,
		};

		var shouldDownloadFile = comparer.ShouldAcquire();

		// A version that is not fully uploaded is never downloaded and gets no content path. Its
		// frame is still emitted, but with Failed status and a warning.
		if (!Input.IsFullyUploaded())
		{
			shouldDownloadFile = false;
			
			packetContentPath = string.Empty;
			documentFileVersionErrorStatus = PacketStatus.Failed;
			documentFileVersionErrorMessages = "Version is not fully uploaded";
		}

		Exception? preAcquisitionException = null;

		if (shouldDownloadFile)
		{
			// AcquireAsync returns the failure instead of throwing it, so error frames for it are
			// yielded before the version frame, and WithStatus applies the same exception to that
			// frame.
			preAcquisitionException = await comparer.AcquireAsync(() => Context.ApiClient.Document.DownloadVersionAsync(DocumentFile.MatterId!, DocumentFile.Id!, Input.DocumentVersionId)).DefaultAwait();

			var errors = Frame.FromExceptions(preAcquisitionException, packetId, MigrationDbContextTables.DocumentFileVersionPacket);
			foreach (var error in errors)
				yield return error;
		}

		yield return new Frame<DocumentFileVersionPacket>()
		{
			Comment = FrameComments.Warning(documentFileVersionErrorMessages),
			Original =
			{
				Status = documentFileVersionErrorStatus,
				Id = packetId,
				DisplayOrder = Input.VersionNumber,
				ReferenceCode = $"{Input.VersionNumber}",
				Content =
				{
					FromPath = packetContentPath,
				},
				DocumentFile =
				{
					Id = documentFileId,
				},
				Created =
				{
					At = Input.ClientTimestamp,
				},
				Meta =
				{
					ContentSize = Input.Size,
				},
			},
			Source =
			{
				Content = Serialize(Input),
				View_Url = GetViewUrl(Input),
			},
		}.Create().WithStatus(preAcquisitionException);
	}
	protected async IAsyncEnumerable<object?> ConvertItemAsync(Exception Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext)
	{
		yield return Input;
	}

	protected override async IAsyncEnumerable<DocumentTreeContext> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
	{
		// Without a default API client, nothing is enumerated at all.
		var apiClient = ApiClients.DefaultClient;
		if (apiClient is not null)
		{
			// The root context has empty paths and no content; only the matter stream uses it, as
			// the parent of each matter.
			var outerContext = new DocumentTreeContext(apiClient)
			{
				ApiClient = apiClient,

				Content = default!,
				Parent = null,

				FolderPath = ImmutableArray<string>.Empty,
				ObjectPath = ImmutableArray<object>.Empty,

				Path_File = null,
				Path_Folder = null,
				Path_Matter = null,
				Path_Version = null,
			};

			// Child-listing streams are pushed here and merged concurrently. The outer loop
			// restarts the merge while any stream remains, so streams pushed after a merge pass
			// ends are still drained.
			var queue = new ConcurrentStack<IAsyncEnumerable<DocumentTreeContext>>();

			queue.Add(ExtractMattersAsync(outerContext, Token));

			while (queue.Any())
			{
				await foreach (var innerContext in queue.GetConsumingEnumerable().MergeAsync(() => base.Maximum_Concurrent_Items() ?? AgentConcurrency.Fragile).WhereIsNotNull().DefaultAwait())
				{
					// The parent context is yielded before its children are queued, so it reaches
					// the converter ahead of its contents.
					yield return innerContext;

					switch (innerContext.Content)
					{
						// Matters and folders are listed when either folders or files are
						// included, because files are only reached through folder listings. File
						// versions are listed only when versions are included.
						case MatterJson Matter:
							if (Include_DocumentFile.IsEnabled() || Include_DocumentFolder.IsEnabled())
								queue.Add(ExtractDocumentContentAsync(innerContext, Matter, Token));
							break;
						case DocumentFolderItemJson Folder:
							if (Include_DocumentFile.IsEnabled() || Include_DocumentFolder.IsEnabled())
								queue.Add(ExtractDocumentContentAsync(innerContext, Folder, Token));
							break;
						case DocumentFileItemJson File:
							if (Include_DocumentFileVersion.IsEnabled())
								queue.Add(ExtractDocumentVersionsAsync(innerContext, File, Token));
							break;
						default: break;
					}
				}
			}
		}
	}
	private async IAsyncEnumerable<DocumentTreeContext> ExtractMattersAsync(DocumentTreeContext Context, [EnumeratorCancellation] CancellationToken Token)
	{
		// If reading the matter cache fails, the list stays empty and the exception is carried by
		// the first yielded context.
		List<MatterJson> matters = [];
		
		Exception? exception = null;
		try
		{
			matters = [.. Matters.SafeValues];
		}
		catch (Exception ex)
		{
			ex.Ignore();
			exception = ex;
		}

		yield return Context.WithError(exception);

		foreach (var input in matters)
		{
			// Matters do not add a folder level; FolderPath is only copied, and Path_Matter is set
			// so later folder listings can reuse it.
			yield return Context with
			{
				Content = input,
				Parent = Context.Content,

				ObjectPath = Context.ObjectPath.Add(input),
				FolderPath = Context.FolderPath.AsSpan().ToImmutableArray(),

				Path_Matter = input,
			};
		}
	}
	private async IAsyncEnumerable<DocumentTreeContext> ExtractDocumentVersionsAsync(DocumentTreeContext Context, DocumentFileItemJson Input, [EnumeratorCancellation] CancellationToken Token)
	{
		List<DocumentFileVersionJson> versions = [];

		Exception? exception = null;
		try
		{
			// Null matter or file ids are passed as non-null without a check.
			var documentFileVersions = await Context.ApiClient.Document.ListVersionsAsync(Input.MatterId!, Input.Id!, Token).DefaultAwait();
			
			// Versions are sorted oldest first before filtering, as the filter keeps the last as the
			// current one. A null response or null list becomes empty.
			var documentFileVersionsAll = (documentFileVersions?.Versions).EmptyIfNull().OrderBy(x => x.VersionNumber).ToList();
			versions = [.. Include_DocumentFileVersion.Filter(documentFileVersionsAll)];
		}
		catch(Exception ex)
		{
			ex.Ignore();
			exception = ex;
		}

		yield return Context.WithError(exception);

		foreach (var version in versions)
		{
			yield return Context with
			{
				Content = version,
				Parent = Context.Content,

				ObjectPath = Context.ObjectPath.Add(version),
				FolderPath = Context.FolderPath.AsSpan().ToImmutableArray(),

				Path_Version = version,
			};
		}
	}
	/// <summary>
	/// Listing a matter passes no folder, so the matter's root folder contents are requested.
	/// </summary>
	private IAsyncEnumerable<DocumentTreeContext> ExtractDocumentContentAsync(DocumentTreeContext Context, MatterJson Input, CancellationToken Token)
		=> ExtractDocumentContentAsync(Context, Input, default, Token);
	/// <summary>
	/// Listing a folder takes its matter from the context, which ExtractMattersAsync or an earlier
	/// folder listing set.
	/// </summary>
	private IAsyncEnumerable<DocumentTreeContext> ExtractDocumentContentAsync(DocumentTreeContext Context, DocumentFolderItemJson Input, CancellationToken Token)
		=> ExtractDocumentContentAsync(Context, Context.Path_Matter, Input, Token);
	private async IAsyncEnumerable<DocumentTreeContext> ExtractDocumentContentAsync(DocumentTreeContext Context, MatterJson? Matter, DocumentFolderItemJson? Folder, [EnumeratorCancellation] CancellationToken Token)
	{
		DocumentFolderChildrenJson? documentFolderChildren = null;

		Exception? exception = null;
		try
		{
			documentFolderChildren = await Context.ApiClient.Document.ListAsync(Matter?.Id, Folder?.Id, Token).DefaultAwait();
		}
		catch (Exception ex)
		{
			ex.Ignore();
			exception = ex;
		}

		// The error context comes first, and then any folders and files that were listed; after a
		// failed listing only the error context is yielded.
		yield return Context.WithError(exception);

		foreach (var childFolder in documentFolderChildren?.Folders.EmptyIfNull() ?? [])
		{
			// The folder's path segment is its name, falling back to its id when the name is
			// blank.
			var name = new[] { childFolder.Name ?? string.Empty, childFolder.Id }.WhereIsNotBlank().Coalesce();

			yield return Context with
			{
				Content = childFolder,
				Parent = Context.Content,

				ObjectPath = Context.ObjectPath.Add(childFolder),
				FolderPath = [.. Context.FolderPath.AsSpan(), name],

				Path_Matter = Matter ?? Context.Path_Matter,
				Path_Folder = childFolder ?? Folder ?? Context.Path_Folder,
			};
		}

		foreach (var childFile in documentFolderChildren?.Files.EmptyIfNull() ?? [])
		{
			yield return Context with
			{
				Content = childFile,
				Parent = Context.Content,

				ObjectPath = Context.ObjectPath.Add(childFile),
				FolderPath = [.. Context.FolderPath.AsSpan()],

				Path_Matter = Matter ?? Context.Path_Matter,
				Path_Folder = Folder ?? Context.Path_Folder,
				Path_File = childFile ?? Context.Path_File,
			};
		}
	}
}
