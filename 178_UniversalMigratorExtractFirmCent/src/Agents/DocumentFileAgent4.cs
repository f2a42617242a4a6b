/*
 * Walks the document libraries reachable through the API and streams one context per folder, file
 * and file version. Traversal starts from a stack of seed sequences: the firm library, each user's
 * My Documents and each matter's folder. The stack is drained with merged, concurrent enumeration.
 * Each folder that comes out pushes a listing of its children, and each file pushes a listing of
 * its versions, so the walk goes deeper until nothing new is added. ConvertItemAsync then sends
 * each context to the ConvertItemsAsync overload for its concrete type.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;
using UniversalMigrator.Connectivity.FirmCentral.Document.SpecialFolders;
using UniversalMigrator.Connectivity.FirmCentral.Document.Versions;
using UniversalMigrator.Connectivity.FirmCentral.Matters.List;
using static UniversalMigrator.Storage.VirtualRecords.Matter;

namespace UniversalMigrator.Extract.FirmCentral.Agents
{
	internal partial class DocumentFileAgent4 : Agent<DocumentAgentContext4, Include_Any>
	{
		public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
		public required Include_DocumentFile Include_DocumentFile { protected get; init; }
		public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
		public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

		/// <summary>
		/// Matters supplies the matters whose folders seed the walk, and SpecialFolders supplies
		/// the firm library id.
		/// </summary>
		public required MatterListApiCache Matters { protected get; init; }
		public required SpecialFoldersApiCache SpecialFolders { protected get; init; }

		protected override IAsyncEnumerable<object> ConvertItemAsync(DocumentAgentContext4 Input, QueryExtractorInputContext InputContext)
		{
			IAsyncEnumerable<object> output = AsyncEnumerable.Empty<object>();

			// Dispatches on the runtime subtype; any other DocumentAgentContext4 produces an empty
			// sequence.
			if (Input is DocumentFileAgentContext4 inputFile)
			{
				output = ConvertItemsAsync(inputFile, InputContext);
			}
			else if (Input is DocumentVersionAgentContext4 inputVersion)
			{
				output = ConvertItemsAsync(inputVersion, InputContext);
			}

			return output;
		}

		protected override IAsyncEnumerable<DocumentAgentContext4> GetItemsAsync(CancellationToken Token)
		{
			return ExtractItemsAsync_Stack(Token);
		}
		protected async IAsyncEnumerable<DocumentAgentContext4> ExtractItemsAsync_Stack(CancellationToken Token)
		{
			var ApiClient = ApiClients.DefaultClient;

			if (ApiClient != null)
			{
				// Seed order inside the stack does not set output order, because every sequence is
				// merged concurrently.
				var stack = new ConcurrentStack<IAsyncEnumerable<DocumentAgentContext4>>
				{
#pragma warning disable format // @formatter:off

					ExtractFirmDocumentsAsync (ApiClient, SpecialFolders.Value, Token),
					from combo in ApiClients.ByUser      select ExtractMyDocumentsAsync     (combo.Value, Token),
					from matter in Matters.SafeValues    select ExtractMatterDocumentsAsync (ApiClient, matter, Token),

#pragma warning restore format // @formatter:on
				};

				// Sequences pushed while one pass is running may or may not be picked up by that
				// pass, so the outer loop repeats as long as the stack still holds sequences.
				while (stack.Any())
				{
					// Up to AgentConcurrency.WebRequests sequences are consumed at once, and null
					// items are dropped.
					await foreach (var item in stack.GetConsumingEnumerable().MergeAsync(() => AgentConcurrency.WebRequests).WhereIsNotNull().DefaultAwait())
					{
						// A folder is yielded before its children are pushed, so a parent always
						// comes out ahead of its contents.
						yield return item;

						switch (item)
						{
							// IsFolder is nullable: a null value falls through to the file case,
							// where ExtractVersionsAsync produces nothing.
							case DocumentFileAgentContext4 file1 when file1.Document.IsFolder == true:
								stack.Add(ExtractItemsAsync(file1, Token));
								break;

							case DocumentFileAgentContext4 file2:
								stack.Add(ExtractVersionsAsync(file2, Token));
								break;
						}
					}
				}
			}
		}

		protected async IAsyncEnumerable<DocumentAgentContext4> ExtractFirmDocumentsAsync(ApiClient ApiClient, SpecialFolderResponseJson? Response, CancellationToken Token)
		{
			// If there is no firm library id, this seed produces nothing.
			var firmLibraryId = Response?.FirmLibrary?.Id;

			if (firmLibraryId != null)
			{
				// The root is a synthetic library folder with an empty path, attached to the
				// firm-documents virtual matter.
				yield return new DocumentFileAgentContext4(ApiClient)
				{
					ApiClient = ApiClient,
					DocumentParentId = Storage.VirtualRecords.Matter.FirmDocuments.Id,
					DocumentParentType = Storage.MigrationDbContextTables.MatterPacket,
					DirectParentId = Document_HomeAndSpecial.Firm.DocumentsData.Id,
					DirectParentType = ContentFolderType.Firm,
					Document = new ContentJson
					{
						Id = firmLibraryId,
						IsFolder = true,
						FolderType = ContentFolderType.Library,
					},
					Path = [],
					PathNames = [],
				};
			}
		}
		/// <summary>
		/// Each user's client fetches its own special folders, because My Documents differs from
		/// user to user.
		/// </summary>
		protected async IAsyncEnumerable<DocumentFileAgentContext4> ExtractMyDocumentsAsync(ApiClient ApiClient, CancellationToken Token)
		{
			var Response = await ApiClient.Folders
				.GetSpecialFoldersAsync(Token)
				.DefaultAwait();

			await foreach (var x in ExtractMyDocumentsAsync(ApiClient, Response, Token).DefaultAwait())
			{
				yield return x;
			}
		}
		protected async IAsyncEnumerable<DocumentFileAgentContext4> ExtractMyDocumentsAsync(ApiClient ApiClient, SpecialFolderResponseJson? Response, CancellationToken Token)
		{
			var myDocumentsId = Response?.MyDocuments?.Id;

			if (myDocumentsId != null)
			{
				// The current user is fetched so that the private-documents parent record is keyed
				// by that user's PrismGuid.
				var user = await ApiClient.Users
					.GetCurrentUserAsync(Token)
					.DefaultAwait();

				yield return new DocumentFileAgentContext4(ApiClient)
				{
					ApiClient = ApiClient,
					DocumentParentId = Storage.VirtualRecords.Matter.PrivateDocuments.Id(user?.PrismGuid),
					DocumentParentType = Storage.MigrationDbContextTables.MatterPacket,
					DirectParentId = Document_HomeAndSpecial.Firm.DocumentsData.Id,
					DirectParentType = ContentFolderType.Firm,
					Document = new ContentJson
					{
						Id = myDocumentsId,
						IsFolder = true,
						FolderType = ContentFolderType.Library,
					},
					Path = [],
					PathNames = [],
				};
			}
		}
		protected async IAsyncEnumerable<DocumentFileAgentContext4> ExtractMatterDocumentsAsync(ApiClient ApiClient, MatterJson Matter, CancellationToken Token)
		{
			var matterId = Matter.Id;
			// Matters without an id are skipped; otherwise the matter id serves both as the parent
			// record id and as the folder id to list.
			if (matterId != null)
			{
				yield return new DocumentFileAgentContext4(ApiClient)

				{
					ApiClient = ApiClient,
					DocumentParentId = matterId,
					DocumentParentType = Storage.MigrationDbContextTables.MatterPacket,
					DirectParentId = Document_HomeAndSpecial.Firm.DocumentsData.Id,
					DirectParentType = ContentFolderType.Firm,
					Document = new ContentJson
					{
						Id = matterId,
						IsFolder = true,
						FolderType = ContentFolderType.Matter,
					},
					Path = [],
					PathNames = [],
				};
			}
		}

		protected async IAsyncEnumerable<DocumentFileAgentContext4> ExtractItemsAsync(DocumentFileAgentContext4 Context, CancellationToken Token)
		{
			// Only folders that have both an id and a folder type can be listed; anything else
			// yields no children.
			if (Context.Document.IsFolder == true
				&& Context.Document.Id != null && Context.Document.FolderType is ContentFolderType FolderType)
			{
				DocumentFileAgentContext4 nextContext;

				var response = await Context.ApiClient.Folders
					.ListAllAsync(Context.Document.Id, FolderType, SearchType.AllItems, 500)
					.DefaultAwait();

				// A null response or null contents yields no children.
				foreach (var content in response?.Contents.EmptyIfNull() ?? [])
				{
					// Only folders extend the path. Example: a root with path [] holds folder A,
					// so A gets [A]; a file inside A keeps [A] and does not add itself.
					var nextPath = Context.Path;
					var nextPathNames = Context.PathNames;

					if (content.IsFolder == true)
					{
						nextPath = nextPath.Add(content);
						// A null folder name is stored as an empty value, which keeps PathNames
						// the same length as Path.
						nextPathNames = nextPathNames.Add(content.Name.Coalesce([]));
					}

					// The with-expression carries DocumentParentId and ApiClient down unchanged,
					// while the listed folder becomes the direct parent.
					nextContext = Context with
					{
						DirectParentId = Context.Document.Id,
						DirectParentType = FolderType,
						Document = content,

						Path = nextPath,
						PathNames = nextPathNames,
					};

					yield return nextContext;
				}
			}
		}
		protected async IAsyncEnumerable<DocumentVersionAgentContext4> ExtractVersionsAsync(DocumentFileAgentContext4 Context, CancellationToken Token)
		{
			if (Context.Document.IsFolder == false
				&& Context.Document.Id is string Document_Id)
			{
				var Versions = await Context.ApiClient.Documents
					.ListVersionsAsync(Context.DirectParentId, Context.DirectParentType, Document_Id, Token)
					.DefaultAwait();

				// The last entry in the returned list is treated as the latest version.
				var VersionLatest = Versions.LastOrDefault();
				var Group = Versions
					.ToLookup(x => x.VersionNumber)
					.ToDictionary(x => x.Key, x => x.ToList());
				// Version_Index is the position among versions that share a number. Example:
				// numbers 1, 2, 2 give indexes 0, 0, 1.
				var VersionIndex = (Versions)
					.Select(x => new { x, i = Group[x.VersionNumber].IndexOf(x) })
					.ToDictionary(x => x.x, x => x.i);

				foreach (var file in Versions)
				{
					var nextContext = new DocumentVersionAgentContext4(Context.ApiClient)
					{
						ApiClient = Context.ApiClient,

						DirectParentId = Context.DirectParentId,
						DirectParentType = Context.DirectParentType,
						Document = Context.Document,
						DocumentParentId = Context.DocumentParentId,
						DocumentParentType = Context.DocumentParentType,

						Version = file,
						Version_Index = VersionIndex[file],
						Version_IsLatest = file == VersionLatest,
					};

					yield return nextContext;
				}
			}
		}

		protected string GetDocumentFileId(DocumentAgentContext4 Input)
		{
			// The direct parent type and id are part of the key, so the same document id under two
			// different parents gives two different ids.
			return Storage.Frame.AggregateId($"{Input.DirectParentType}", Input.DirectParentId, Input.Document.Id);
		}
	}
}
