/*
 * Turns each legacy document version into document-file and document-file-version packets.
 * ConvertItemAsync looks up the version entries recorded for the input's id. With no entries, it
 * emits one file and one version keyed by the input id. Otherwise it emits a file packet for each
 * revision-1 entry and a version packet for every entry. File packets take a parent from the
 * matter or client id, and a folder path and category found by walking each assigned category up
 * its parent chain. Version packets read from the source path, or from a cached content path built
 * from the source file id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Liberate.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Liberate.Agents
{
	internal class DocumentFileAgent : Agent<DocumentVersion, Include_Any>
	{
		public required Include_DocumentFile Include_DocumentFile { protected get; init; }
		public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
		public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }
		public required DocumentVersionCache_ByDocumentId DocumentVersions { protected get; init; }
		public required DocumentCategoryAssignmentCache_ByDocumentVersionId DocumentCategoryAssignments { protected get; init; }
		public required DocumentCategoryCache_ByReferenceCode DocumentCategories { protected get; init; }

		protected static string GetDocumentVersionId(long? Id) => Frame.PrefixId(nameof(DocumentVersion), Id);
		protected static string GetDocumentId(long? Id) => $"{Id}";

		/// <summary>
		/// Builds a root-to-leaf category stack for each assigned code. Stacks are ranked by depth,
		/// then by joined path length. The folder path comes from this ranking and falls back to
		/// EmptyFolderName when blank. The category is the leaf of the best-ranked stack that holds
		/// no DocumentCategory_Custom entry, so it can be null. Example: with assignments root&gt;A
		/// and B, the two-level stack wins, so the path comes from root and A and the category is
		/// A.
		/// </summary>
		protected static void GetBestDocumentCategory(IEnumerable<string> DocumentCategoryIds, DocumentCategoryCache_ByReferenceCode DocumentCategories, out DocumentCategory? Category, out string RelativePath)
		{
			Category = null;
			RelativePath = string.Empty;

			List<(DocumentCategory? Item, LinkedList<DocumentCategory> Stack, string Path)> Paths = GetDocumentCategoryStacks(DocumentCategoryIds, DocumentCategories)
				.Values
				.Select(x => (x, Path: FolderNames.JoinFolderName(x.Select(y => y.Subject))))
				.Select(x => (x.x.Last?.Value, x.x, x.Path))
				.ToList();

			RelativePath = Paths.OrderByDescending(x => x.Stack.Count).ThenByDescending(x => x.Path.Length).Select(x => x.Path).Coalesce();
			if (RelativePath.IsBlank()) RelativePath = FolderNames.EmptyFolderName;

			Category = Paths.OrderByDescending(x => x.Stack.Count).ThenByDescending(x => x.Path.Length)
				.Where(x => x.Stack.OfType<DocumentCategory_Custom>().IsEmpty())
				.Select(x => x.Item)
				.FirstOrDefault();
		}

		protected static Dictionary<string, LinkedList<DocumentCategory>> GetDocumentCategoryStacks(IEnumerable<string> DocumentCategoryIds, DocumentCategoryCache_ByReferenceCode DocumentCategories)
		{
			Dictionary<string, LinkedList<DocumentCategory>> SpecifiedCategoryStacks = [];
			// A repeated code overwrites its own key, so each code keeps one stack.
			foreach (string DocumentCategoryId in DocumentCategoryIds) SpecifiedCategoryStacks[DocumentCategoryId] = GetDocumentCategoryStack(DocumentCategoryId, DocumentCategories);
			return SpecifiedCategoryStacks;
		}
		protected static LinkedList<DocumentCategory> GetDocumentCategoryStack(string DocumentCategoryId, DocumentCategoryCache_ByReferenceCode DocumentCategories)
		{
			LinkedList<DocumentCategory> CategoryStack = [];

			HashSet<string?> Seen = new();
			// The walk ends at a blank code or at a code already seen, which stops parent cycles
			// from looping. An unknown code also ends it, because its ParentCode reads as null.
			for (string? DocumentCategoryParent = DocumentCategoryId; DocumentCategoryParent.IsNotBlank() && Seen.Add(DocumentCategoryParent);)
			{
				DocumentCategory? DocumentCategory = DocumentCategories.ByIds[DocumentCategoryParent].FirstOrDefault();
				// AddFirst puts each parent before its child, so the stack runs from root first to
				// leaf last.
				if (DocumentCategory is not null) CategoryStack.AddFirst(DocumentCategory);
				DocumentCategoryParent = DocumentCategory?.ParentCode;
			}

			return CategoryStack;
		}

		protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentVersion Input, QueryExtractorInputContext InputContext)
		{
			// With neither a source path nor a source file id there is no content to copy, so
			// nothing is emitted.
			if (Input.SourcePath.IsBlank() && Input.SourceFileId.HasValue == false)
			{
				// There's nothing we can do. We have nothing to write to disk.
				yield break;
			}
			string? DocumentVersionId = GetDocumentVersionId(Input.Id);

			var DocumentVersions = this.DocumentVersions.ByIds[Input.Id].ToList();
			if (DocumentVersions.IsEmpty())
			{
				var DocumentId = $"{Input.Id}";
				if (Include_DocumentFile.IsEnabled())
				{
					yield return CreateDocumentFilePacket(DocumentId, Input);
				}
				if (Include_DocumentFileVersion.IsEnabled())
				{
					// With no version entries, the single version reuses the document id, revision
					// 1 and the input's date.
					var VersionId = DocumentId;
					yield return CreateDocumentFileVersionPacket(DocumentId, VersionId: VersionId, Input, 1, Input.Date);
				}
			}
			else
			{
				string? DocumentId = "";
				foreach (DocumentVersionEntry DocumentVersion in DocumentVersions)
				{
					DocumentId = GetDocumentId(DocumentVersion.DocumentId);
					// Only the revision-1 entry creates the file packet, so later revisions just
					// add versions to the same document.
					if (Include_DocumentFile.IsEnabled() && DocumentVersion.Revision == 1)
					{
						yield return CreateDocumentFilePacket(DocumentId, Input);
					}
					if (Include_DocumentFileVersion.IsEnabled())
					{
						// Zero-padding the revision to two digits, for example 3 as "03", keeps
						// version ids for one document in revision order when sorted as text.
						string VersionId = Frame.AggregateId(DocumentId, $"{DocumentVersion.Revision:00}", $"{Input.Id}");
						yield return CreateDocumentFileVersionPacket(DocumentId, VersionId: VersionId, Input, DocumentVersion.Revision, DocumentVersion.Updated_At);
					}
				}
			}
		}

		Frame<DocumentFileVersionPacket> CreateDocumentFileVersionPacket(string DocumentId, string VersionId, DocumentVersion Input, long Revision, DateTime Updated_At)
		{
			string? FromPath = Input.SourcePath;
			// If there is no source path, content is read from the cache under "content", then the
			// folder segments derived from the file id, then the id plus extension, for example
			// "42.pdf".
			if (FromPath.IsBlank())
			{
				if (Input.SourceFileId is long SourceFileId)
				{
					FromPath = Include_DocumentContent_CachePath
						.JoinPath([
							"content",
							.. DocumentContentPacket.FolderizeId(SourceFileId),
							$"{SourceFileId}{Input.FileExtension}",
						]);
				}
			}

			return new Frame<DocumentFileVersionPacket>
			{
				Original =
				{
					Id = VersionId,
					DisplayOrder = Revision,

					Content =
					{
						FromPath = FromPath,
					},
					File =
					{
						Name = Input.FileName,
						Extension = Input.FileExtension,
					},
					DocumentFile =
					{
						Id = DocumentId,
					},

					Updated =
					{
						At = Updated_At,
					},
				}
			}.Create();
		}
		Frame<DocumentFilePacket> CreateDocumentFilePacket(string DocumentId, DocumentVersion Input)
		{
			// Matter is listed before client, so it takes precedence when both ids are present.
			var (ParentId, ParentType) = new[]
			{
				(MatterId: GetMatterId(Input.MatterId), MigrationDbContextTables.MatterPacket),
				(ClientId: GetClientId(Input.ClientId), MigrationDbContextTables.ContactPacket),
			}.FirstValidOrBlank();

			// Assigned category codes are deduplicated before the stacks are built.
			GetBestDocumentCategory(DocumentCategoryAssignments.ByIds[Input.Id].Select(x => x.DocumentCategoryCode).Distinct().ToList(), DocumentCategories, out var DocumentCategory, out var RelativePath);

			return new Frame<DocumentFilePacket>
			{
				Original =
				{
					Id = DocumentId,

					Folder =
					{
						RelativePath = RelativePath,
					},
					File =
					{
						Name = Input.FileName,
						Extension = Input.FileExtension,
					},
					Parent = PolymorphicIds.From(ParentId, ParentType),

					DocumentCategory =
					{
						Id = GetDocumentCategoryId(DocumentCategory?.Id),
					},

					Created =
					{
						At = Input.Date,
					},
				}
			}.Create();
		}
	}
}
