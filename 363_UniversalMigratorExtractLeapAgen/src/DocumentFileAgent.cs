/*
 * Discovers documents for each cached matter and turns them into migration packets. GetItemsAsync
 * walks the matter keys, fetches each matter's documents and folder tree with retry, and pairs
 * every document with the folder path found by a recursive depth-first search. ConvertItemAsync
 * then emits a file packet and, if enabled, downloads the latest version into a cache path and
 * emits a version packet plus any error packets. Both entry points yield nothing when no default
 * API client exists.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Leap;
using UniversalMigrator.Extract.Leap.Storage;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Leap.Agents;

internal class DocumentFileAgent : Agent<DocumentInFolder, Include_Any>
{
	public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
	public required MatterDiscoverCache MatterCache { protected get; init; }

	protected override IAsyncEnumerable<object> ConvertItemAsync(DocumentInFolder Input, QueryExtractorInputContext InputContext)
	{
		// Stays empty when there is no default client, so the item produces no packets.
		IAsyncEnumerable<object> ret = AsyncEnumerable.Empty<object>();
		ApiClient? ApiClient = ApiClients.DefaultClient;
		if (ApiClient is not null)
		{
			ret = ConvertItemAsync(Input, InputContext, ApiClient);
		}
		return ret;
	}
	protected async IAsyncEnumerable<object> ConvertItemAsync(DocumentInFolder Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		string Id = Input.Document.DocumentId;
		// File and version output are switched separately, so either can be emitted without the
		// other.
		if (FlagOptions.IsEnabled(Include_DocumentFile))
		{
			string DocName = Input.Document.DocName;
			string Ext = Input.Document.Ext;
			Frame<DocumentFilePacket> DocumentPacket = new()
			{
				Original =
				{
					Id = Id,
					Folder =
					{
						RelativePath = Input.FolderPath
					},
					File =
					{
						Name = DocName,
						Extension = Ext
					},
					Parent = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket)
				}
			};
			yield return DocumentPacket.Create();
		}

		if (FlagOptions.IsEnabled(Include_DocumentFileVersion_Latest))
		{
			// DocumentVersion
			string LatestVersion = Input.Document.LatestVersion;
			// The cache path is the folderized id segments followed by a file name of id plus
			// extension; for example, id "123" with ".pdf" ends in "123.pdf".
			string Full = Include_DocumentContent.JoinPath([.. DocumentContentPacket.FolderizeId(Input.Document.DocumentId), $"{Input.Document.DocumentId}{Input.Document.Ext}"]);

			// Download the latest version to a file
			Exception? ex = await new DocumentFileComparer()
			{
				FullPath = Full,
				Created_At = Input.Document.CreateDate,
			}.AcquireAsync(() => ApiClient.DocumentVersion_Download(Input.Document)).DefaultAwait();

			// Index it
			foreach (Frame<ErrorPacket> Failure in Frame.FromExceptions(ex, LatestVersion, MigrationDbContextTables.DocumentFileVersionPacket, null))
			{
				yield return Failure;
			}

			// Built even when the download failed; WithStatus attaches the exception so the
			// version is recorded with its failure next to the error packets above.
			Frame<DocumentFileVersionPacket> DocumentFileVersion = new()
			{
				Original =
				{
					Id = LatestVersion,
					Content = { FromPath = Full },
					DocumentFile = { Id = Id },
					Created = { At = Input.Document.CreateDate }
				}
			};
			yield return DocumentFileVersion.Create().WithStatus(ex);
		}
	}

	protected override async IAsyncEnumerable<DocumentInFolder> GetItemsAsync(CancellationToken Token)
	{
		ApiClient? ApiClient = ApiClients.DefaultClient;
		if (ApiClient is not null)
		{
			foreach (string Matter in MatterCache.Matters.Keys)
			{
				// The whole list call for a matter is retried; when it ends with no list, the
				// matter is logged and skipped and the loop goes on to the next matter.
				if (await Retry.WithActionAsync(X => ExtractDataAsync(Matter, ApiClient)).DefaultIsNull().InvokeAsync(default).DefaultAwait() is LinkedList<DocumentInFolder> Folderized)
				{
					foreach (DocumentInFolder Item in Folderized)
					{
						yield return Item;
					}
				}
				else
				{
					AgentLogger.Warning($"Failed to download documents for matter: {Matter}");
				}
			}
		}
	}

	public async Task<LinkedList<DocumentInFolder>> ExtractDataAsync(string MatterId, ApiClient ApiClient)
	{
		LinkedList<DocumentInFolder> ret = new();

		ImmutableArray<DocumentJson> Documents = await ApiClient.Documents_List(MatterId).DefaultAwait();

		// Get list of folders
		ImmutableArray<FolderJson> Folders = await ApiClient.Folders_List(MatterId).DefaultAwait();

		// Folderize Documents
		LinkedList<DocumentInFolder> In = Folderize(MatterId, Folders, Documents);
		ret.Add(In);

		return ret;
	}

	public LinkedList<DocumentInFolder> Folderize(string MatterId, IEnumerable<FolderJson> Folders, IEnumerable<DocumentJson> Documents)
	{
		LinkedList<DocumentInFolder> ret = new();
		foreach (DocumentJson Document in Documents)
		{
			ret.Add(Folderize(MatterId, Folders, Document));
		}
		return ret;
	}
	public DocumentInFolder Folderize(string MatterId, IEnumerable<FolderJson> Folders, DocumentJson Document)
	{
		// The search starts from the root path, so every returned path is built outward from the
		// root.
		string FolderPath = DocumentPath(Document.DocumentId, RootFolderPath, Folders);
		DocumentInFolder ret = new(MatterId, FolderPath, Document);
		return ret;
	}

	public string DocumentPath(string DocumentId, string PathThusFar, IEnumerable<FolderJson> Folders)
	{
		string? ret = null;
		if (Folders is not null)
		{
			// Folders are tried in order and the first one whose subtree yields a non-blank path
			// wins, so only the first match counts when a document is listed twice.
			ret = Folders.Select(x => new { Folder = x, Path = DocumentPath(DocumentId, PathThusFar, x) })
				.Where(x => x.Path.IsNotBlank())
				.Select(x => x.Path)
				.FirstOrDefault();
		}
		return ret.Coalesce();
	}

	public string DocumentPath(string DocumentId, string PathThusFar, FolderJson Folder)
	{
		string ret = RootFolderPath;
		// The path is extended before the check, so a document found directly in "Letters" under
		// the root gets root, separator, "Letters".
		string NewPath = PathThusFar + RelativePathSeparator + Folder.FolderName;
		// A folder with a null document list counts as not holding the document.
		if (Folder.Documents?.Contains(DocumentId) ?? false)
		{
			ret = NewPath;
		}
		else
		{
			// Recurses into the subfolders with the longer path; a blank result is skipped by the
			// filter in the caller.
			ret = DocumentPath(DocumentId, NewPath, Folder.Folders);
		}
		return ret;
	}
}
