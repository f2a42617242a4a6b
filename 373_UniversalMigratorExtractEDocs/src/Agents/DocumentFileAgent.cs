/*
 * Turns each legacy document record from the cache into migration packets: folder and folder-note
 * packets for folders; file, file-note, version and version-note packets for files. For every
 * input, GetFolderStacks walks the parent links up to each root, and ConvertItemAsync emits one
 * set of packets per path found, so a document filed in two places yields two packets with
 * different ids. File inputs also load their versions and stored paths from LegacyDb before the
 * packets are built. The Include_ flags decide which packet kinds are produced, and the caches are
 * read-only lookups set at construction.
 */
using Framework;


using System.Collections.Generic;
using System.Collections.Immutable;


using UniversalMigrator.Agents;
using UniversalMigrator.Asynchronous;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.EDocs.Legacy;
using UniversalMigrator.Storage;




#pragma warning disable IDE0058 // Allow assigning a value without it being used.
#nullable disable
namespace UniversalMigrator.Extract.EDocs.Agents;



internal class DocumentFileAgent : Agent<DocumentContent, Include_Any>
{
	#region Parameters

	/// <summary>
	/// Each Include_ flag is checked with IsEnabled right before its packet kind is built; when all
	/// four file flags are off, files skip their database queries.
	/// </summary>
	public required Include_DocumentFolder Include_DocumentFolder
	{
		protected get;
		init;
	}



	public required Include_DocumentFolderNote Include_DocumentFolderNote
	{
		protected get;
		init;
	}



	public required Include_DocumentFile Include_DocumentFile
	{
		protected get;
		init;
	}



	public required Include_DocumentFileNote Include_DocumentFileNote
	{
		protected get;
		init;
	}



	public required Include_DocumentFileVersion Include_DocumentFileVersion
	{
		protected get;
		init;
	}



	public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote
	{
		protected get;
		init;
	}



	#endregion



	#region Temporary Tables and Cache

	/// <summary>
	/// Source of the items returned by GetItemsAsync, so every entry in it is passed to
	/// ConvertItemAsync.
	/// </summary>
	public required DocumentContentCache				Cache								{ protected get; init; }
	/// <summary>
	/// Resolves a parent document number to its records while GetFolderStacks climbs the hierarchy.
	/// </summary>
	public required DocumentContentCache_ByDocNumber	DocumentsByDocNumber				{ protected get; init; }
	/// <summary>
	/// Gives the file type's extensions, used when no version file name supplies an extension.
	/// </summary>
	public required FileTypeCache						FileTypes							{ protected get; init; }



	/// <summary>
	/// Maps a child document number to its folder-membership rows, whose ParentDocumentNumber is
	/// the next step up.
	/// </summary>
	public required DocumentFolderItemCache_ByChildDocNumber		FolderItems { protected get; init; }
	public required DocumentContentIsFolderCache_ByDocNumber_AsSet	IsFolder	{ protected get; init; }



	/// <summary>
	/// Every local created or updated time is given this zone before it goes into a packet.
	/// </summary>
	public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }


	#endregion



	/// <summary> Calculates all the possible paths to the file by walking up the folder heirarchy to the root </summary>
	protected static List<ImmutableArray<DocumentContent>> GetFolderStacks(DocumentContent							Input,
																		   DocumentContentCache_ByDocNumber			DocumentsByDocNumber,
																		   DocumentFolderItemCache_ByChildDocNumber FolderItems,
																		   DocumentContentIsFolderCache_ByDocNumber_AsSet	IsFolder)
	{
		// Each finished path is ordered root first, ending with the input folder itself or, for a
		// file, with its nearest folder.
		List<ImmutableArray<DocumentContent>> paths = [];

		// A folder already on a stack is never added to that stack again, so every route to a root
		// yields its own path and cycles in the folder data cannot loop forever.
		HashSet<long>						   visited = [];
		Queue<ImmutableArray<DocumentContent>?> queue	= [];

		// The input's own id is marked so that a folder listing the input as its own parent is not
		// queued as a start.
		visited.Add(Input.Id);


		// A folder is its own first stack entry, so its path includes its own name; a file starts
		// from its parents and its path names only the folders above it.
		if (IsFolder.IsFolder(Input.DocNumber))
		{
			queue.Enqueue([Input]);
		}
		else
		{
			// Only these starting parents are filtered through visited, so the same parent reached
			// twice here yields one start.
			foreach (DocumentContent entry in FolderItems.ByIds[Input.DocNumber]
														 .SelectMany(x => DocumentsByDocNumber.ByIds[x.ParentDocumentNumber],
																	 (x, y) => y)
														 .ToList())
			{
				if (visited.Add(entry.Id))
				{
					queue.Enqueue([entry]);
				}
			}
		}


		// The element type is nullable so that FirstOrDefault returns null once no stack is left,
		// which ends the loop.
		while (queue.GetConsumingEnumerableFirst().FirstOrDefault() is { } stack)
		{
			// Stack element 0 is the topmost folder reached so far; its parents are found through
			// its folder-membership rows.
			List<DocumentContent> parents = FolderItems.ByIds[stack.First().DocNumber]
													   .SelectMany(x => DocumentsByDocNumber.ByIds[x.ParentDocumentNumber],
																   (x, y) => y)
													   .ToList();


			// A stack whose top has no parent has reached a root and is recorded as a complete
			// path. Example: file under B, B under A: [B] grows to [A, B], and A has no parent, so
			// [A, B] is recorded.
			if (parents.IsEmpty())
			{
				paths.Add(stack);
			}


			// Each parent gives its own longer stack, so branching parents produce several paths;
			// a stack whose parents are all already in it is neither extended nor recorded.
			foreach (DocumentContent parent in parents)
			{
				if (!stack.Any(x => x.Id == parent.Id))
				{
					queue.Enqueue([parent, ..stack]);
				}
			}
		}


		return paths;
	}



	protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentContent			Input,
																	   QueryExtractorInputContext InputContext)
	{
		List<ImmutableArray<DocumentContent>> FolderStacks = GetFolderStacks(Input,
																			 this.DocumentsByDocNumber,
																			 this.FolderItems,
																			 this.IsFolder);

		// Each path is keyed to its joined folder names, which later become the packets' relative
		// folder path.
		Dictionary<ImmutableArray<DocumentContent>, string> FolderName = FolderStacks.ToDictionary(x => x,
																								   x => FolderNames.JoinFolderName(x.Select(y => y.Name)));

		// When no path's root belongs to the input's matter, an empty path is added so the item
		// still gets packets under its own matter with the empty folder name.
		if (!FolderStacks.Any(x => x.FirstOrDefault()?.MatterId == Input.MatterId))
		{
			FolderName[[]] = FolderNames.EmptyFolderName;
		}


		if (FolderName.IsEmpty())
		{
			FolderName[[]] = FolderNames.EmptyFolderName;
		}


		if (this.IsFolder.IsFolder(Input.DocNumber))
		{
			string? TablePacket = MigrationDbContextTables.DocumentFolderPacket;


			foreach ((ImmutableArray<DocumentContent> Folders, string FolderPath) in FolderName)
			{
				// The id joins the input id with each folder id from root down, which keeps
				// packets for the same document on different paths distinct.
				string? FolderId = Frame.AggregateId(new List<string>
				{
					$"{Input.Id}",
				}.Concat(Folders.Select(x => $"{x.Id}"))
				 .ToArray());


				if (this.Include_DocumentFolder.IsEnabled())
				{
#pragma warning disable CS8629
					// The matter comes from the path's root folder, falling back to the input's
					// matter for the empty path.
					long			MatterId		   = Folders.FirstOrDefault()?.MatterId ?? Input.MatterId;
#pragma warning restore CS8629
					string			MatterPacketTable  = MigrationDbContextTables.MatterPacket;
					Frame<DocumentFolderPacket> DocumentFolder =
						new Frame<DocumentFolderPacket>
						{
							Original =
							{
								Status										= AgentHelpers.ToPacketStatus(Input.Status),
								Id											= FolderId,

								ReferenceCode								= $"{Input.DocNumber}",
								Folder =
								{
									RelativePath							= FolderPath,
								},
								Parent									= PolymorphicIds.From($"{MatterId}", MatterPacketTable),
								DocumentCategory =
								{
									Id										= $"{Input.DocumentCategoryId}",
								},
								Created =
								{
									At										= Input.Created_At_Local.WithTimeZone(this.TargetTimeZone.Value),
									By										= PolymorphicIds.FromUser($"{Input.TypistId}"),
									OnBehalfOf								= PolymorphicIds.FromUser($"{Input.AuthorId}"),
								},
								Updated =
								{
									At										= Input.Updated_At_Local.WithTimeZone(this.TargetTimeZone.Value),
									By										= PolymorphicIds.FromUser($"{Input.EditorId}"),
								},
							},
						}.Create();

					yield
						return DocumentFolder;
				}



				if (this.Include_DocumentFolderNote.IsEnabled())
				{
					// The note reuses the folder packet's id and points back to it through the
					// folder packet table.
					Frame<NotePacket> DocumentFolderNote =
						new Frame<NotePacket>
						{
							Original =
							{
								Id										= FolderId,

								Description								= TextMember.FromText(Input.Comment),
								Parent									= PolymorphicIds.From(FolderId, TablePacket),
							},
						}.CreateIfValid();

					yield
						return DocumentFolderNote;
				}

				continue;
			}
		}

		else
		{
			string? TablePacket = MigrationDbContextTables.DocumentFilePacket;


			// Returns before any database work when no file-related packet would be produced.
			if (!this.Include_DocumentFile.IsEnabled() &&
				!this.Include_DocumentFileNote.IsEnabled() &&
				!this.Include_DocumentFileVersion.IsEnabled() &&
				!this.Include_DocumentFileVersionNote.IsEnabled())
			{
				yield break;
			}


			List<DocumentFileVersion> VersionList =
				await this.LegacyDb
						  .ListDocumentFileVersionAsync(Input.DocNumber)
						  .ToListAsync()
						  .DefaultAwait();


			// Paths are keyed by document number and version id; a version without a stored path
			// gets a null Path and the NoFileName name.
			Dictionary<(long DocNumber, long Versionid), DocumentFileVersionPath> VersionPaths =
				await this.LegacyDb
						  .ListDocumentFileVersionPathAsync(Input.DocNumber)
						  .ToDictionaryAsync(x => (x.DocNumber, x.VersionId))
						  .DefaultAwait();


			// Indexes are assigned after sorting by version and subversion, then the list is
			// reversed: with versions 1.0, 1.1 and 2.0 the loop visits 2.0 first while it keeps
			// the highest index, so DisplayOrder still follows ascending version order.
			List<IndexedItem<(DocumentFileVersion Version, DocumentFileVersionPath Path, string VersionFileName,
				string VersionFileExtension)>> Versions =

				(from Entry in VersionList
				 let Version = Entry
				 let Path = VersionPaths.TryGetValue((Entry.DocNumber, Version.Id), null)
				 let VersionFileName = Path?.FileName ?? Strings.NoFileName
				 let VersionFileExtension = TryGetVersionExtension(Entry.DocNumber, VersionFileName)
				 orderby Version.Version, Version.SubVersion
				 select (Version, Path, VersionFileName, VersionFileExtension))
									  .WithIndexes()
									  .Reverse()
									  .ToList();



			foreach ((ImmutableArray<DocumentContent> Folders, string FolderPath) in FolderName)
			{
				string? FolderId = Frame.AggregateId(new List<string>
				{
					$"{Input.Id}",
				}.Concat(Folders.Select(x => $"{x.Id}"))
				 .ToArray());

#pragma warning disable CS8629
				// As with folders, the root folder's matter is used, or the input's own matter for
				// the empty path.
				long			MatterId		   = Folders.FirstOrDefault()?.MatterId ?? Input.MatterId;
#pragma warning restore CS8629
				string			MatterPacketTable  = MigrationDbContextTables.MatterPacket;
				// Null when the file type id is not in the cache.
				string? FileType			= FileTypes.ById.TryGetValue(Input.FileTypeId, null)?.AllExtensions.Coalesce();
				string? FileVersionParentPath	   = Strings.NoFileName;


				foreach (IndexedItem<(DocumentFileVersion Version, DocumentFileVersionPath Path, string VersionFileName,
					string VersionFileExtension)> t in Versions)
				{
					var		(n, (Version, _, VersionFileName, VersionFileExtension)) = t;
					// Version ids include FolderId, so each version is emitted again under each
					// path.
					string? VersionId	= Frame.AggregateId(FolderId, $"{Version.Id}");

					PacketStatus VersionStatus = AgentHelpers.ToPacketStatus(Version.Status);

					string? VersionFolder = Strings.NoFolder;
					string? VersionNote	  = Strings.NoNote;

					if (VersionFileName.IsNotBlank())
					{
						// The source path is the input's two path parts followed by the version's
						// file name.
						VersionFolder = $"{Input.PathPart1}{Input.PathPart2}{VersionFileName}";
					}
					else
					{
						VersionStatus = PacketStatus.Deleted;
						VersionNote	  = Strings.NoFileDirectory;
					}

					// Checked after the file-name test, so a system-generated version always ends
					// with this status and note.
					if (Version.IsSystemGenerated())
					{
						VersionStatus = PacketStatus.Deleted;
						VersionNote	  = Strings.ExtractedFromLegacyFile;
					}


					// The first non-blank of the version's own extension, the extension carried
					// from versions visited earlier (newer ones), and the file type's extension.
					string? LegacyExtension = (new[] { VersionFileExtension, FileVersionParentPath, FileType }).WhereIsNotBlank()
																											.Coalesce();

					// Carries forward the most recent non-blank version extension, so an older
					// version with a blank extension inherits a newer one before the file type is
					// used.
					FileVersionParentPath = (new[] { VersionFileExtension, FileVersionParentPath }).WhereIsNotBlank().Coalesce();


					if (this.Include_DocumentFileVersion.IsEnabled())
					{
						Frame<DocumentFileVersionPacket> DocumentFileVersion =
							new Frame<DocumentFileVersionPacket>
							{
								Comment											= FrameComments.Warning(VersionNote),
								Original =
								{
									Status										= VersionStatus,
									Id											= VersionId,
									DisplayOrder								= n,

									ReferenceCode								= Version.ReferenceCode,

									Content =
									{
										FromPath								= VersionFolder,
									},
									File =
									{
										Extension								= LegacyExtension,
									},
									DocumentFile =
									{
										Id										= FolderId,
									},

									Created =
									{
										By										= PolymorphicIds.FromUser($"{Version.TypistId}"),
										OnBehalfOf								= PolymorphicIds.FromUser($"{Version.AuthorId}"),
									},
									Updated =
									{
										At										= Version.Updated_At_Local
																			 .WithTimeZone(this.TargetTimeZone.Value),
									},
								},
							}.Create();

						yield
							return DocumentFileVersion;
					}


					if (this.Include_DocumentFileVersionNote.IsEnabled())
					{
#pragma warning disable CS8629
						// The note uses the version's id as its own and parents itself to that
						// version packet.
						string NoteParentId = (string)VersionId;
#pragma warning restore CS8629


						Frame<NotePacket> DocumentFileVersionNote =
							new Frame<NotePacket>
							{
								Original =
								{
									Id										= NoteParentId,

									Description								= TextMember.FromText(Version.Comment),
									Parent									= PolymorphicIds
										.From(NoteParentId, MigrationDbContextTables.DocumentFileVersionPacket),
								},
							}.CreateIfValid();

						yield
							return DocumentFileVersionNote;
					}


					continue;
				}

				if (this.Include_DocumentFile.IsEnabled())
				{
					string?				DocumentFileVersionName = Input.Name;
					PacketStatus		DocumentFileVersionStatus = AgentHelpers.ToPacketStatus(Input.Status);
					string				DocumentFileVersionNote = Strings.NoNote;
					// A file with no versions is still emitted, but marked deleted with a note
					// saying so.
					if (Versions.IsEmpty())
					{
						DocumentFileVersionStatus	= PacketStatus.Deleted;
						DocumentFileVersionNote		= Strings.NoFileVersions;
					}

					// Prefers the first non-blank extension in newest-first version order, then
					// the file type's extension; a different result from FileType sets the
					// ViaFileVersion note, replacing any earlier note.
					string? DocumentFileVersionExtension = (new[] { Versions.Select(x => x.Item.VersionFileExtension).WhereIsNotBlank().Coalesce(), FileType }).WhereIsNotBlank()
																														   .Coalesce();

					if (DocumentFileVersionExtension != FileType)
					{
						DocumentFileVersionNote = Strings.ViaFileVersion;
					}


					// Emitted after its versions, whose DocumentFile id equals this packet's
					// FolderId.
					Frame<DocumentFilePacket>		DocumentFile =
						new Frame<DocumentFilePacket>
						{
							Comment											= FrameComments.Warning(DocumentFileVersionNote),
							Original =
							{
								Status										= DocumentFileVersionStatus,
								Id											= FolderId,

								ReferenceCode								= $"{Input.DocNumber}",

								Folder =
								{
									RelativePath							= FolderPath,
								},


								File =
								{
									Name									= DocumentFileVersionName,
									Extension								= DocumentFileVersionExtension,
								},

								Parent									= PolymorphicIds.From($"{MatterId}", MatterPacketTable),
								DocumentCategory =
								{
									Id										= $"{Input.DocumentCategoryId}",
								},

								Created =
								{
									At										= Input.Created_At_Local.WithTimeZone(this.TargetTimeZone.Value),
									By										= PolymorphicIds.FromUser($"{Input.TypistId}"),
									OnBehalfOf								= PolymorphicIds.FromUser($"{Input.AuthorId}"),
								},
								Updated =
								{
									At										= Input.Updated_At_Local.WithTimeZone(this.TargetTimeZone.Value),
									By										= PolymorphicIds.FromUser($"{Input.EditorId}"),
								},
							},
						}.Create();

					yield
						return DocumentFile;
				}



				if (this.Include_DocumentFileNote.IsEnabled())
				{
					// The file note takes the file packet's id and points to it through the file
					// packet table.
					Frame<NotePacket> DocumentFileNote =
						new Frame<NotePacket>
						{
							Original =
							{
								Id										= FolderId,

								Description								= TextMember.FromText(Input.Comment),
								Parent									= PolymorphicIds.From(FolderId, TablePacket),
							},
						}.CreateIfValid();

					yield
						return DocumentFileNote;
				}

				continue;
			}
		}




		yield
			break;
	}



	/// <summary>
	/// Returns the second part only when the name splits on dots into exactly two non-blank parts
	/// and the first is not the document number; otherwise returns NoFileExtension. With document
	/// 123, "report.docx" gives "docx", while "123.docx" and "a.b.docx" give NoFileExtension.
	/// </summary>
	private static string? TryGetVersionExtension(long DocNumber, string? FileName)
	{
		string? VersionExtension = Strings.NoFileExtension;

		string DocNumberName = $"{DocNumber}";

		string[] FileNameParts = FileName.SplitDot(StringSplitOptions.RemoveEmptyEntries);

		if (FileNameParts is { Length: 2, })
		{
			string? FileNamePart0 = FileNameParts[0];
			string? FileNamePart1 = FileNameParts[1];


			if (FileNamePart0 is not null && FileNamePart1 is not null)
			{
				if (		FileNamePart0.IsNotBlank() &&
							FileNamePart1.IsNotBlank() &&
							FileNamePart0 != DocNumberName)
				{
					VersionExtension = FileNamePart1;
				}
			}
		}


		return VersionExtension;
	}



	/// <summary>
	/// Every cached document is handed out as an input item without filtering.
	/// </summary>
	protected override IAsyncEnumerable<DocumentContent> GetItemsAsync(CancellationToken Token)
	{
		return this.Cache;
	}

#pragma warning restore IDE0058 // Allow assigning a value without it being used.
	#nullable disable
}
