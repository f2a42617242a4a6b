/*
 * Turns one legacy document file record into migration packets: a document file packet, a note
 * built from its comments, and, for each version, a version packet and a version note. Each of
 * these is emitted only when its Include switch is enabled. Versions are first normalized into
 * QuickVersion records. They come from the version cache keyed by document id or, when that list
 * is empty, are synthesized from the document itself. That list drives both the file extension
 * choice and the per-version loop. The document's prefixed id links every version packet back to
 * its document.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

/// <summary>
/// Cross-references: PeldaRix → Document File
/// </summary>
internal class DocumentFileAgent
	: Agent<DocumentFile, Include_Any>
{
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }

	public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }

	public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

	public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }

	public required Include_DocumentContent_RootPath Include_DocumentContent_RootPath { protected get; init; }

	public required PreferenceCache Preferences { protected get; init; }

	public required PicklistItem1Cache GroupParentLookup { protected get; init; }

	public required PicklistItem2Cache GroupChildLookup { protected get; init; }

	public required DocumentStoreCache DocumentStores { protected get; init; }

	/// <summary>
	/// Indexed by document id in ConvertItemAsync to fetch that document's stored versions.
	/// </summary>
	public required DocumentFileVersionCache_ByDocumentId DocumentVersions { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		DocumentFile Input, QueryExtractorInputContext InputContext)
	{
		// Reused as the id of the document packet, its note and any synthesized version, and as
		// the DocumentFile reference on each version packet.
		var IDBase = Frame.PrefixId("DocumentFile", $"{Input.Id}");
		var IDNoteBase = MigrationDbContextTables.DocumentFilePacket;
		var Versions = new List<QuickVersion>();

		// An empty list sends the document down the fallback branch, so the version loop always
		// has at least one candidate before filtering.
		var VerList = DocumentVersions.ByIds[Input.Id].ToList();
		if (VerList.Count == 0)
		{
			// The synthesized version takes the document's own id, timestamps and file type, with
			// display order 0 and a fixed comment text.
			Versions.Add(new QuickVersion
			{
				Id = IDBase,
				Created_At_Local = Input.Created_At_Local,
				Updated_At_Local = Input.Updated_At_Local,
				Created_By_UserId = Input.Created_By_UserId,
				Updated_By_UserId = Input.Updated_By_UserId,
				DisplayOrder = 0,
				Comments = "World Clerk Export (26-02-05)?",
				OriginalFileType = Input.OriginalFileType,
				StorageFileName = Input.StorageFileName().Coalesce(),
			});
		}
		else
		{
			// Stored versions keep their own prefixed ids and use Version_Number as the display
			// order.
			foreach (var Ver in VerList)
			{
				Versions.Add(new QuickVersion
				{
					Id = Frame.PrefixId("DocumentFileVersion", $"{Ver.Id}"),
					Created_At_Local = Ver.Created_At_Local,
					Updated_At_Local = Ver.Updated_At_Local,
					Created_By_UserId = Ver.Created_By_UserId,
					Updated_By_UserId = Ver.Updated_By_UserId,
					DisplayOrder = Ver.Version_Number,
					Comments = Ver.Comments,
					OriginalFileType = Ver.OriginalFileType,
					StorageFileName = Ver.StorageFileName_Actual,
				});
			}
		}

		if (Include_DocumentFile.IsEnabled())
		{
			// Picks the first non-blank of subject, comments, original name and storage name, then
			// trims it. For example, a blank subject with comments " Lease " yields "Lease".
			var SelectFileName =
				new[]
				{
					Input.Message_Regarding,
					Input.Comments,
					Input.OriginalFileName,
					Input.StorageFileName(),
				}
				.WhereIsNotBlank()
				.Select(x => x.TrimSafe()).FirstOrDefault();
			// Takes the extension from the last version in the list. With only a synthesized
			// version, this is the document's own file type.
			var SelectFileExtension =
				Versions
				.Select(x => x.OriginalFileType)
				.TakeLast(1)
				.Coalesce();
			var FileDedup = SelectFileName.DeduplicateExtension(SelectFileExtension);

			var CreatedLocal = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value);
			var UpdatedLocal = Input.Updated_At_Local.WithTimeZone(TargetTimeZone.Value);

			// A null type id is looked up as -1, so an absent type gives a null subject instead of
			// a failed lookup.
			var GroupParent = GroupParentLookup.ById.TryGetValue(Input.DocumentType1Id ?? -1)?.Subject;
			var GroupChild = GroupChildLookup.ById.TryGetValue(Input.DocumentType2Id ?? -1)?.Subject;
			// The child type's id is listed before the parent's, so it becomes the category
			// whenever both are non-blank.
			var GroupCategory = new[] { GetGroupItem2Id(Input.DocumentType2Id), GetGroupItem1Id(Input.DocumentType1Id) }.WhereIsNotBlank().Coalesce();

			// With only a child subject such as "Leases", the folder is built from "(none)" and
			// "Leases", so the child never sits at the top level.
			if (GroupParent.IsBlank() && GroupChild.IsNotBlank())
				GroupParent = "(none)";

			var GroupFolder = new[] { GroupParent, GroupChild }.WhereIsNotBlank().JoinFolderName();

			(var AttachedParentId, var AttachedParentType) = PolymorphicIds.FirstValidOrBlank(
				[($"{Input.MatterId}", MigrationDbContextTables.MatterPacket)]
			);

			yield return new Frame<DocumentFilePacket>
			{
				Original =
				{
					Id = IDBase,
					DisplayOrder = Input.DocumentNumber,
					ReferenceCode = $"{Input.Id}",
					Folder = { RelativePath = GroupFolder },
					File = { Name = FileDedup.BaseName, Extension = FileDedup.Extension },
					Parent = PolymorphicIds.From(AttachedParentId, AttachedParentType),
					DocumentCategory = { Id = GroupCategory },
					Created = { At = CreatedLocal, By = PolymorphicIds.FromUser(Input.Created_By_UserId), },
					Updated = { At = UpdatedLocal, By = PolymorphicIds.FromUser(Input.Updated_By_UserId), },
				},
			}.Create();
		}
		// The note shares IDBase with the document file and names the document file packet as its
		// parent. It goes through CreateIfValid rather than Create.
		if (Include_DocumentFileNote.IsEnabled())
		{
			var CreatedLocal = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value);
			var UpdatedLocal = Input.Updated_At_Local.WithTimeZone(TargetTimeZone.Value);

			yield return new Frame<NotePacket>
			{
				Original =
				{
					Id = IDBase,
					Description = TextMember.FromText(Input.Comments),
					Parent = PolymorphicIds.From(IDBase, IDNoteBase),
					Created = { At = CreatedLocal, By = PolymorphicIds.FromUser(Input.Created_By_UserId), },
					Updated = { At = UpdatedLocal, By = PolymorphicIds.FromUser(Input.Updated_By_UserId), },
				},
			}.CreateIfValid();
		}
		// The loop runs even when version packets are disabled, so version notes can be emitted on
		// their own.
		foreach (var Ver in Include_DocumentFileVersion.Filter(Versions))
		{
			if (Include_DocumentFileVersion.IsEnabled())
			{
				// Candidate roots in priority order: the document store's folder, the configured
				// root path, then the preference location. Blank entries are dropped.
				var RootPaths = new[]
				{
					DocumentStores.ById.TryGetValue(Input.DocumentStoreId)?.StorageFolder,
					Include_DocumentContent_RootPath.JoinPath(),
					Preferences.DocumentFileLocation,
				}
				.WhereIsNotBlank().ToList();

				// Kept as the content path when neither storage name is set or no root produces a
				// combined path.
				var ContentDocumentPath = "World Clerk Export (26-02-05)?";

				if (Ver.StorageFileName.IsNotBlank()
					|| Input.StorageFileName_Actual.IsNotBlank())
				{
					foreach (var RootPath in RootPaths)
					{
						// The version's storage name wins over the document's actual storage name.
						var VerStore = new[] { Ver.StorageFileName, Input.StorageFileName_Actual }.WhereIsNotBlank()
							.Coalesce();
						try
						{
							// The first root for which Path.Combine succeeds is used. If
							// Path.Combine throws, for example on a null StorageFolder, the
							// exception is ignored and the next root is tried.
							ContentDocumentPath = Path.Combine(
								RootPath, Input.StorageFolder, VerStore);
							break;
						}
						catch (Exception E)
						{
							E.Ignore();
						}
					}
				}
				// The version's file name comes from the document's original name and type, not
				// from the version's own file type.
				var FileDedup = Input.OriginalFileName.DeduplicateExtension(Input.OriginalFileType);

				var CreatedLocal = Ver.Created_At_Local.WithTimeZone(TargetTimeZone.Value);
				var UpdatedLocal = Ver.Updated_At_Local.WithTimeZone(TargetTimeZone.Value);

				yield return new Frame<DocumentFileVersionPacket>
				{
					Original =
					{
						Id = Ver.Id,
						DisplayOrder = Ver.DisplayOrder,
						Content = { FromPath = ContentDocumentPath },
						File = { Name = FileDedup.BaseName, Extension = FileDedup.Extension },
						DocumentFile = { Id = IDBase },
						Created = { At = CreatedLocal, By = PolymorphicIds.FromUser(Ver.Created_By_UserId), },
						Updated = { At = UpdatedLocal, By = PolymorphicIds.FromUser(Ver.Updated_By_UserId), },
					},
				}.Create();
			}
			if (Include_DocumentFileVersionNote.IsEnabled())
			{
				var CreatedLocal = Ver.Created_At_Local.WithTimeZone(TargetTimeZone.Value);
				var UpdatedLocal = Ver.Updated_At_Local.WithTimeZone(TargetTimeZone.Value);

				yield return new Frame<NotePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(MigrationDbContextTables.DocumentFileVersionPacket, Ver.Id),
						Description = TextMember.FromText(Ver.Comments),
						Parent = PolymorphicIds.From(Ver.Id, MigrationDbContextTables.DocumentFileVersionPacket),
						Created = { At = CreatedLocal, By = PolymorphicIds.FromUser(Ver.Created_By_UserId), },
						Updated = { At = UpdatedLocal, By = PolymorphicIds.FromUser(Ver.Updated_By_UserId), },
					},
				}.CreateIfValid();
			}
		}
	}

	/// <summary>
	/// Gives stored and synthesized versions one common shape, so both feed the extension choice
	/// and the version loop.
	/// </summary>
	internal record QuickVersion : AuditRecord<string>
	{
		public required string Comments { get; init; }

		public required long DisplayOrder { get; init; }

		public required string OriginalFileType { get; init; }

		public required string StorageFileName { get; init; }

		/// <summary>
		/// Adds file type, storage name and display order to the base debugger display.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder)
				.Type.Add(OriginalFileType)
				.Data.Add(StorageFileName)
				.Postfix.Add(DisplayOrder);
	}
}
