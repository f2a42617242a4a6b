/*
 * Moves each source document file into a remote document repository through an ApiClient. It
 * resolves the parent matter's remote id and loads the document's available versions from the
 * migration database. When the document has no remote id yet, it creates an empty document, then
 * uploads the versions not yet uploaded. For an existing document, it updates the name and profile
 * attributes. It then moves the document into its destination folder. The folder lookup starts as
 * a background task before the uploads and is awaited only after them. Profile attribute values
 * are built once per document from five sources and are used both when creating and when updating
 * it.
 */
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq.Expressions;

using Framework;

using Microsoft.EntityFrameworkCore;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Connectivity.NetDocuments.Resources.Cabinet;
using UniversalMigrator.Inject.NetDocuments.Options;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;


namespace UniversalMigrator.Inject.NetDocuments.Agents;


/// <summary>
/// Agent that handles one document-file frame per call and returns the created document's response.
/// Its required init-only members are attribute-definition caches, maps from source ids to remote
/// results or child row ids, and a folderizer for container membership changes.
/// </summary>
internal class DocumentFileAgent
	: Agent<DocumentFilePacket, EntityResponseJson, DocumentFileAgentOptions>
{
	/// <summary>
	/// These three caches each supply one cabinet attribute definition, whose Id and maxLen
	/// CreateProfileAttributeValues_Value reads.
	/// </summary>
	public required UniversalIdAttributeApiCache UniversalIdAttribute { protected get; init; }
	public required LegacyDocIdAttributeApiCache LegacyDocIdAttribute { protected get; init; }
	public required CommentAttributeApiCache CommentAttribute { protected get; init; }
	/// <summary>
	/// SystemInfo supplies the version description length limit. RepositoryInfo says whether large
	/// files are allowed for version uploads.
	/// </summary>
	public required SystemInfoApiCache SystemInfo { protected get; init; }
	public required RepositoryInfoApiCache RepositoryInfo { protected get; init; }
	/// <summary>
	/// UserResults feeds GetAuthorEditor, CategoryResults yields category attribute pairs, and
	/// MatterResults gives the remote id of the parent matter.
	/// </summary>
	public required Map_Id_To_Result<UserPacket, string> UserResults { protected get; init; }
	public required Map_Id_To_Result<DocumentCategoryPacket, DocumentCategoryResult> CategoryResults { protected get; init; }
	public required Map_Id_To_Result<MatterPacket, string> MatterResults { protected get; init; }
	/// <summary>
	/// Value_To_Rows keyed by a document file id gives the row ids of its version records.
	/// </summary>
	public required Map_Id_To_DocumentFileId<DocumentFileVersionPacket> Map_Id_To_DocumentFileId { protected get; init; }
	/// <summary>
	/// Each of these three maps, keyed by a parent frame id, gives the row ids of that parent's
	/// child records (notes or custom field values).
	/// </summary>
	public required Map_Id_To_PolymorphicParentId<NotePacket, DocumentFilePacket> DocumentNotes { protected get; init; }
	public required Map_Id_To_PolymorphicParentId<CustomFieldValuePacket, DocumentFilePacket> DocumentCustomFieldValues { protected get; init; }
	public required Map_Id_To_PolymorphicParentId<NotePacket, DocumentFileVersionPacket> VersionNotes { protected get; init; }
	/// <summary>
	/// These three maps are passed together to GetProfileAttributeValue to turn a custom field
	/// value into an attribute key and value.
	/// </summary>
	public required Map_Id_To_Result<CustomFieldDefinitionPacket, long> CustomFieldDefinitionResults { protected get; init; }
	public required Map_Id_To_CustomFieldDefinitionFieldType CustomFieldDefinitionFieldTypes { protected get; init; }
	public required Map_Id_To_Result<CustomFieldPresetPacket, string> PicklistOptionResults { protected get; init; }
	/// <summary>
	/// Performs the add-child and remove-child container requests used when moving a document
	/// between folders.
	/// </summary>
	public required DocumentFileAgentFolderizer DocumentFileAgentFolderizer { protected get; init; }


	/// <summary>
	/// The number of concurrent groups is derived from Options.Threads.
	/// </summary>
	protected override int Maximum_Concurrent_Groups()
		=> ConcurrentGroups(Options.Threads);


	/// <summary>
	/// Action-plan items are grouped first by their parent and then by the folder relative path.
	/// </summary>
	protected override IEnumerable<Expression<Func<Frame<DocumentFilePacket>, object>>> ActionPlanBuilder_GroupBy()
	{
		yield return ActionPlanBuilderGrouping.GroupByParent<DocumentFilePacket>();
		yield return x => x.Final.Folder.RelativePath;
	}


	/// <summary>
	/// The offset scales with the thread count; for example, 4 threads give an offset of 64. A null
	/// plan from the base passes through all three calls unchanged.
	/// </summary>
	protected override EditableRootActionPlan? ActionPlan_Create()
	{
		EditableRootActionPlan? Results = base.ActionPlan_Create();
		int offset = Options.Threads * 16;

		Results?.Interleave(offset);
		Results?.Shrink();
		Results?.Interleave(offset);

		return Results;
	}


	protected override bool ActionPlan_AllowOverlapped()
		=> true;

	/// <summary>
	/// Returns the new document's response only when a document was created in this call. For an
	/// already existing document, the result stays null. Step failures after version loading are
	/// logged or ignored, so a failed upload still lets attribute and folder steps run.
	/// </summary>
	protected override async Task<EntityResponseJson?> InjectItemAsync(Frame<DocumentFilePacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
	{
		EntityResponseJson? WebResult = null;

		// The parent must be a matter; the matter's remote id must already exist, otherwise
		// GetOrThrow throws before any remote call.
		StorageAccess.AssertIfInvalid(Input, x => x.Final.Parent.Type, x => x.Final.Parent.Type, [MigrationDbContextTables.MatterPacket]);
		string MatterId = StorageAccess.GetOrThrow(Input, MatterResults, x => x.Final.Parent.Id, x => x.Final.Parent.Id);

		// A document with no version rows fails here, before a DbContext is opened or any API call
		// is made.
		List<long> AllIds = Map_Id_To_DocumentFileId.Value_To_Rows[Input.Id].ToList();

		if (AllIds.Count is 0)
			throw new NoVersionsException();

		var VersionsToSkip = new HashSet<Frame<DocumentFileVersionPacket>>();

		// Disposed in the outer finally, after every remote step including the folder move.
		MigrationDbContext DbContext = ContextFactory.Invoke();

		try
		{
			List<Frame<DocumentFileVersionPacket>> Versions;

			// Only available versions are loaded; they are then re-sorted by version number so
			// that skipping and upload order both follow version order.
			Versions = DbContext.DbSet<DocumentFileVersionPacket>().AsNoTracking()
				.WhereRowIn(AllIds)
				.WhereStatusIsAvailable()
				.ByDisplayOrder()
				.ToList();

			Context.Logger.Information(AgentText.VersionsFound(), Versions.Count);

			Versions = Versions.OrderByVersionAscending();

			Frame<DocumentFileVersionPacket>? Version;

			// Resumes after the last version that already has a remote id. For example, with
			// versions v1..v4 where only v2 has an id, the index is 1, start is 2, v1 and v2 are
			// skipped, and v3 and v4 are uploaded.
			if ((Version = Versions.AsEnumerable().Reverse().Where(x => x.Result.Id.IsNotBlank()).FirstOrDefault()) is not null)
			{
				int start = Versions.IndexOf(Version) + 1;
				VersionsToSkip.Add(Versions.Take(start));
				Context.Logger.Information([AgentText.SkippingVersions(), AgentText.SkippingVersions_Detail()], MigrationDbContextTables.DocumentFileVersionPacket, Version.Id, Version.Row);
			}

			// ExistingDocument is fixed before creation, so a document created in this call is not
			// treated as existing in the parent-removal step below.
			string? DocumentId = Input.Result.Id;

			bool ExistingDocument = DocumentId.IsNotBlank();
			bool OverwriteVersionZero = false;

			var ProfileAttributeValues = CreateProfileAttributeValues(Input, Context);
			Context.Logger.Information(AgentText.ProfileAttributeValues(), ProfileAttributeValues);

			var FolderSWLong = Stopwatch.StartNew();
			// Linked to the agent's token so the background folder lookup observes the same
			// cancellation; disposed in the inner finally.
			SafeCancellationTokenSource DestFolderToken = SafeCancellationTokenSources.CreateLinkedTokenSource([Context.Token]);

			try
			{
				// Starts now so the folder lookup overlaps with document creation and version
				// uploads; its result is read at the await below.
				Task<string?> FindOrCreateFolderTask = Task.Run(FindOrCreateFolder);
				// Stays true only for an already existing document; a newly created one received
				// its attributes in the creation request.
				bool Resolve = true;

				async Task<string?> FindOrCreateFolder()
				{
					// Any lookup failure is swallowed and leaves the matter id, so the later move
					// step treats the document as staying in the matter.
					string? FolderId = MatterId;

					try
					{
						FolderId = await FindOrCreateFolderAsync(AgentContext.ApiClient, Input, MatterId, DestFolderToken.Token);
					}
					catch (Exception e)
					{
						e.Ignore();
					}

					FolderSWLong.Stop();

					return FolderId;
				}

				// With nothing skipped, the first upload is sent as version 0; UploadVersionsAsync
				// clears this after the first version it handles.
				if (!VersionsToSkip.Any())
				{
					OverwriteVersionZero = true;
				}

				var File_Name = Input.Final.File.Name;
				var File_Extension = Input.Final.File.Extension;
				(File_Name, File_Extension) = await AgentContext.ApiClient.SystemInfo.SanitizeFileNameAsync((File_Name, File_Extension));

				if (DocumentId.IsBlank())
				{
					Resolve = false;

					var CreateEmptyDocumentDuration = Stopwatch.StartNew();

					WebResult = await CreateEmptyDocumentAsync(AgentContext.ApiClient, File_Name, File_Extension, MatterId, ProfileAttributeValues);

					Context.Logger.Information(AgentText.CreatedEmptyDocument(), CreateEmptyDocumentDuration.StopElapsed());
				}

				// A new document's id comes from the creation response's EnvId.
				if (WebResult is not null)
					DocumentId = WebResult.StandardAttributes.EnvId;

				// If creation gave no id, uploads and attribute updates are skipped, but the
				// folder task is still awaited.
				if (DocumentId.IsNotBlank())
				{
					try
					{
						var Uploads = Versions.Where(x => !VersionsToSkip.Contains(x)).ToList();
						// Upload exceptions are dropped here without logging; UploadVersionsAsync
						// logs per-version failures itself.
						await UploadVersionsAsync(AgentContext.ApiClient, Input, Context, Uploads, DocumentId, File_Extension, OverwriteVersionZero);
					}
					catch (Exception e)
					{
						e.Ignore();
					}
				}

				if (Resolve && DocumentId.IsNotBlank())
				{
					try
					{
						Context.Logger.Information(AgentText.SettingAttributes());
						await SetAttributesAsync(AgentContext.ApiClient, DocumentId, Input, MatterId, ProfileAttributeValues);
					}
					catch (Exception e)
					{
						e.Ignore();
						Context.Logger.Error(e);
					}
				}

				// FolderSW measures only the remaining wait for the folder task, while
				// FolderSWLong measures the whole lookup.
				string? DestFolderId = null;
				var FolderSW = Stopwatch.StartNew();

				try
				{
					DestFolderId = await FindOrCreateFolderTask;
				}
				catch (Exception e)
				{
					e.Ignore();
					Context.Logger.Error(e, AgentText.FolderLookupFailed());
				}

				FolderSW.Stop();

				// For an existing document, every current folder parent is detached except the
				// destination. Parent ids are collected in colon-formatted form and de-duplicated.
				if (ExistingDocument)
				{
					try
					{
						Context.Logger.Information(AgentText.FetchingCurrentParents());

						var AllCurrentAncestors = await AgentContext.ApiClient.Nev.GetAsync([DocumentId]).ToListAsync();
						var AllCurrentParents = AllCurrentAncestors
							.SelectMany(x => (x.Locations?.Containers).EmptyIfNull(), (x, y) => new { Nev = x, Container = y })
							.Where(s => s.Container.Type.Equals(ContainerType.Folder))
							.Select(s => s.Container.Id.FormatColon())
							.Distinct()
							.ToHashSet();

						// If the document already sits in the destination, in either plain or
						// prefixed form, that parent is kept and DestFolderId is cleared so no add
						// request is sent.
						if (DestFolderId.IsNotBlank())
						{
							foreach (string remove in new[] { DestFolderId, DestFolderId.Prefix() })
								if (AllCurrentParents.Remove(remove))
									DestFolderId = null;
						}

						// Each removal failure is logged on its own, so the remaining old parents
						// are still processed.
						foreach (var OldParentEnvId in AllCurrentParents)
						{
							try
							{
								Context.Logger.Information(AgentText.RemovingFromOldParent(), OldParentEnvId);

								var Request = new ContainerRemoveChildrenRequest(){EnvId = OldParentEnvId, Children = [DocumentId]};
								await DocumentFileAgentFolderizer.RemoveChildrenAsync(Request);
							}
							catch (Exception e2)
							{
								e2.Ignore();
								Context.Logger.Error(e2);
							}
						}
					}
					catch (Exception e)
					{
						e.Ignore();
						Context.Logger.Error(e);
					}
				}

				// No move happens when the lookup gave null, the destination is the matter itself,
				// or the document has no id.
				if (DestFolderId is not null && DestFolderId != MatterId && DocumentId.IsNotBlank())
				{
					Context.Logger.Information(AgentText.FolderTimings(), FolderSWLong.Elapsed, FolderSW.Elapsed);

					Context.Logger.Information(AgentText.MovingToFolder(), Input.Final.Folder.RelativePath, DestFolderId);

					FolderSW = Stopwatch.StartNew();

					try
					{
						var Request = new ContainerAddChildrenRequest(){EnvId = DestFolderId, Children = [DocumentId]};
						await DocumentFileAgentFolderizer.AddChildrenAsync(Request);
						Context.Logger.Information(AgentText.MovedToFolder(), FolderSW.StopElapsed());
					}
					catch (Exception e)
					{
						e.Ignore();
						Context.Logger.Error(e);
					}
				}
				else
				{
					Context.Logger.Information(AgentText.FolderUnchanged());
				}
			}
			finally
			{
				DestFolderToken?.Dispose();
			}
		}
		finally
		{
			DbContext?.Dispose();
		}

		return WebResult;
	}


	/// <summary>
	/// An empty folder name from the options and relative path keeps the document in the parent.
	/// Otherwise, the folder path is fetched or created under the parent through the caching
	/// client. A null response yields null, which the caller treats as no move.
	/// </summary>
	private async Task<string?> FindOrCreateFolderAsync(ApiClient ApiClient, Frame<DocumentFilePacket> Input, string ParentEnvId, CancellationToken Token)
	{
		string? MatterId = null;

		var folder = DocumentContentAgentHelpers.GetFolderName(Options, Input.Final.Folder.RelativePath);

		if (folder.IsEmpty)
		{
			MatterId = ParentEnvId;
		}
		else
		{
			var Request = new ContainerGetOrAddRequest(){ParentEnvId = ParentEnvId, Path = folder};
			MatterId = (await ApiClient.Caching.Containers_GetOrAddAsync(Request, Token))?.EnvId;
		}

		return MatterId;
	}
	/// <summary>
	/// Creates a document with no content under the parent, with the given profile attributes and
	/// ProfileAttributes_AllowPartial set; the token defaults to none.
	/// </summary>
	private async Task<EntityResponseJson?> CreateEmptyDocumentAsync(ApiClient ApiClient, string FileName, string FileExt, string ParentEnvId, ImmutableDictionary<long, string> ProfileAttrbutes, CancellationToken Token = default)
	{
		var Request = new DocumentAddRequest()
		{
			ParentEnvId = ParentEnvId,
			File_Name = FileName,
			File_Extension = FileExt,
			ProfileAttributes = ProfileAttrbutes,
			ProfileAttributes_AllowPartial = true
		};

		return await ApiClient.Document.AddAsync(Request, Token);
	}
	/// <summary>
	/// Re-sanitizes the file name and sends only the name and profile attributes in the update
	/// request.
	/// </summary>
	private async Task SetAttributesAsync(ApiClient ApiClient, string TargetDocumentId, Frame<DocumentFilePacket> Input, string ParentEnvId, ImmutableDictionary<long, string> ProfileAttrbutes, CancellationToken Token = default)
	{
		var File_Name = Input.Final.File.Name;
		var File_Extension = Input.Final.File.Extension;
		(File_Name, File_Extension) = await ApiClient.SystemInfo.SanitizeFileNameAsync((File_Name, File_Extension), Token);
		var Request = new DocumentUpdateRequest()
		{
			File_Name = File_Name,
			ProfileAttributes = ProfileAttrbutes
		};

		await ApiClient.Document.UpdateAsync(TargetDocumentId, Request, Token);
	}

	/// <summary>
	/// Uploads versions one at a time in the given ascending order. The first failing upload
	/// returns at once, so later versions are not sent; the next run resumes after the last version
	/// holding a remote id.
	/// </summary>
	private async Task UploadVersionsAsync(ApiClient ApiClient, Frame<DocumentFilePacket> Input, ConcurrentInjectorAgent9Context Context, List<Frame<DocumentFileVersionPacket>> Versions, string DocumentId, string DefaultExt, bool OverwriteVersionZero, CancellationToken Token = default)
	{
		Proposed_Action_Group_Success(Input.Action.Group);
		Proposed_Action_Group_Failure(Input.Action.Group);

		foreach (var Version in Versions)
		{
			var SW = Stopwatch.StartNew();

			try
			{
				// One progress tracker is created per version and disposed at the end of the
				// iteration; the aggregate logger writes both to the agent log and to the tracker
				// log.
				await using var DisposableTracker = ProgressTrackers.WithParameters(Version, ContextFactory, GetType().GetFriendlyNameFull()).Create(out var Tracker);

				ILogger AggregateLogger = new ILogger[] { Context.Logger, Tracker.Log }.Aggregate().Build();
				AggregateLogger.Information(AgentText.UploadingVersion(), Version.Id, DocumentId);

				try
				{
					bool Official = Version.Final.Status is PacketStatus.Available or PacketStatus.Archived;
					// Only the first handled version gets the explicit version number 0; later
					// ones pass null.
					long? ToVersion = OverwriteVersionZero ? 0 : null;

					var Item = await UploadVersionAsync(AggregateLogger, ApiClient, Version, Context, DocumentId, DefaultExt, Input.Final.Created.By.Id, Input.Final.Updated.By.Id, ToVersion, Official, Token);

					// Version notes are sorted by update time, combined into one description, and
					// cut with EllipsizeLeft to the repository limit, or 500 when that is unknown.
					if (Options.Include_DocumentFileVersionNote)
					{
						List<NotePacket> Notes = [];

						using (var DbContext = ContextFactory.Invoke())
						{
							AggregateLogger.Information(AgentText.LoadingVersionNotes());
							var rows = VersionNotes.Value_To_Rows[Version.Id].ToList();
							if (rows.Any())
							{
								var Rows = DbContext.DbSet<NotePacket>().AsNoTracking().WhereRowIn(rows).ToList();
								Notes.Add(Rows.Select(x => x.Final));
							}

							Notes = Notes.OrderBy(x => x.Updated_At_Computed()).ToList();
							string? Description = Notes.DateSubjectDescription_Computed();

							Description = Description.EllipsizeLeft(SystemInfo.Value?.Documents?.VersionDescriptionLimit ?? 500);

							// The description targets the version just added, through
							// Item.LatestVersionNumber; a failure here is logged but does not fail
							// the version.
							if (Item is not null && Description.IsNotBlank())
							{
								// update Comment at version level
								try
								{
									AggregateLogger.Information(AgentText.UpdatingVersionDescription(), Description);

									var Request = new DocumentVersionUpdateRequest()
									{
										EnvId = Item.EnvId,
										Version = Item.LatestVersionNumber,
										Version_Description = Description
									};

									await ApiClient.DocumentVersion.UpdateAsync(Request, Token);
								}
								catch (Exception e)
								{
									e.Ignore();
									AggregateLogger.Error(e);
								}
							}
						}
					}

					// Cleared even when the upload returned null, so only the first handled
					// version ever targets version 0.
					OverwriteVersionZero = false;

					if (Item is not null)
					{
						// Fills the version frame's Result, the same object whose Id the skip
						// logic reads.
						SetResultValues(Version.Result, Item);
						AggregateLogger.Information(AgentText.UploadedVersion(), Version.Id, Item.Id);
					}
				}
				catch (Exception e)
				{
					// Logs, records the error on the tracker, and stops the whole loop.
					AggregateLogger.Error(e, AgentText.UploadVersionFailed(), Version.Id);
					Tracker.Error(e);
					e.Ignore();
					return;
				}

				AggregateLogger.Information(AgentText.FinishedVersion(), Version.Id, SW.StopElapsed());
			}
			catch (Exception e)
			{
				e.Ignore();
				Context.Logger.Error(e);
			}
		}
	}

	/// <summary>
	/// Returns the added version's attributes only when the response has a non-blank EnvId,
	/// otherwise null. Content is opened lazily through the AcquireContent delegate. A failed
	/// metadata update is logged, but the version is still returned.
	/// </summary>
	private async Task<StandardAttributesJson?> UploadVersionAsync(ILogger AggregateLogger, ApiClient ApiClient, Frame<DocumentFileVersionPacket> Input, ConcurrentInjectorAgent9Context Context, string DocumentId, string DefaultExt, string? DocumentAuthorId, string? DocumentEditorId, long? ToVersion, bool Official, CancellationToken Token)
	{
		StandardAttributesJson? ReturnValue = null;
		if (DocumentId.IsBlank())
			throw new MissingParentException();

		var (Author, Editor) = AgentHelpers.GetAuthorEditor(StorageAccess, Input, DocumentAuthorId, DocumentEditorId, UserResults);
		// Missing source timestamps fall back to the current UTC time.
		var Created_At = Input.Final.Created_At_Computed() ?? DateTimeOffset.UtcNow;
		var Updated_At = Input.Final.Updated_At_Computed() ?? DateTimeOffset.UtcNow;
		// Missing repository info or settings selects the regular size limit.
		FileSizeLimit FileSizeLimit = RepositoryInfo?.Value?.Settings?.AllowLargeFiles ?? false ? FileSizeLimit.Large : FileSizeLimit.Regular;

		var Version_Extension = DefaultExt;

		// The document's extension is used unless the version has its own, different one. For
		// example, a default of docx with a version extension of pdf sanitizes and uses pdf.
		if (Input.Final.File.Extension.IsNotBlank() && !Input.Final.File.Extension.AsText().Equals(Version_Extension))
		{
			Version_Extension = await ApiClient.SystemInfo.SanitizeFileExtensionAsync(Input.Final.File.Extension, Token);
		}

		var AddRequest = new DocumentVersionAddRequest()
		{
			EnvId = DocumentId,
			AcquireContent = () => AcquireContent(Input),
			Version = ToVersion,
			Version_Name = Input.Final.ReferenceCode,
			Version_Extension = Version_Extension,
			FileSizeLimit = FileSizeLimit,
			Official = Official
		};

		var Item = await ApiClient.DocumentVersion.AddAsync(AddRequest, Token);

		// The dates and the author or editor are set on the new version after upload, using its
		// latest version number.
		if (Item?.EnvId is { } ItemEnvId && ItemEnvId.IsNotBlank())
		{
			ReturnValue = Item;

			try
			{
				ContainerItemSetAttributesRequest SetMetadataRequest = new()
				{
					EnvId = Item.EnvId,
					Version = Item.LatestVersionNumber,
					Created_At = Created_At,
					Created_By = Author,
					Updated_At = Updated_At,
					Updated_By = Editor
				};

				AggregateLogger.Information(AgentText.SettingVersionMetadata(), SetMetadataRequest);
				await ApiClient.ContainerItem.SetAttributesAsync(SetMetadataRequest, Token);
			}
			catch (Exception e)
			{
				Context.Logger.Error(e);
			}
		}

		return ReturnValue;
	}

	/// <summary>
	/// The content size is tried once; a size at or above Document_Size_Max throws before any
	/// stream is opened. Stream-opening errors are rethrown to the upload call.
	/// </summary>
	protected System.IO.Stream AcquireContent(Frame<DocumentFileVersionPacket> Input)
	{
		System.IO.Stream? Results = null;

		var size = Retry.WithAction<long>(Input.Final.Content.GetContentSize).TryOnce().DefaultIsNull().Invoke(default);

		if (Results is null && size >= ApiClientLimits.Document_Size_Max)
		{
			throw new InvalidOperationException($"{AgentText.ContentTooLarge()}{ApiClientLimits.Document_Size_Max}{AgentText.ContentTooLarge_Unit()}");
		}

		try
		{
			Results = Input.Final.Content.GetStream();
		}
		catch (Exception e)
		{
			e.Ignore();
			throw;
		}

		return Results;
	}

	/// <summary>
	/// Keeps only documents whose parent is a matter, the same rule InjectItemAsync asserts per
	/// item.
	/// </summary>
	protected override IQueryable<Frame<DocumentFilePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<DocumentFilePacket>> DbSet)
	{
		var DocumentFiles = base.ActionPlanBuilder_ApplyFilter(DbSet);

		return DocumentFiles
			.Where(x => x.Final.Parent.Type == MigrationDbContextTables.MatterPacket);
	}
	/// <summary>
	/// The five sources run in a fixed order, and a later source overwrites an earlier one on the
	/// same key. For example, a category pair on key 12 replaces a custom-field pair on key 12.
	/// Pairs with key 0 or a blank value are logged as skipped.
	/// </summary>
	private ImmutableDictionary<long, string> CreateProfileAttributeValues(Frame<DocumentFilePacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		var ProfileAttributeValues = new Dictionary<long, string>();

		foreach (var (Label, Func) in new (string Label, Func<IEnumerable<(long Key, string? Value)>> Func)[]
		{
			(AgentText.Label_Custom(), () => CreateProfileAttributeValues_Custom(Input, Context)),
			(AgentText.Label_Comments(), () => CreateProfileAttributeValues_Comments(Input, Context)),
			(AgentText.Label_Category(), () => CreateProfileAttributeValues_Category(Input, Context)),
			(AgentText.Label_UniversalId(), () => CreateProfileAttributeValues_UniversalId(Input, Context)),
			(AgentText.Label_LegacyDocId(), () => CreateProfileAttributeValues_LegacyDocId(Input, Context))
		})
		{
			var SW = Stopwatch.StartNew();

			Context.Logger.Information(AgentText.CollectingAttributes(), Label);

			// ToList forces the lazy iterators here, so the timing and count cover the real work.
			var Items = Func()
				.ToList();

			Context.Logger.Information(AgentText.AttributeCount(), Items.Count);

			foreach (var (Key, Value) in Items)
			{
				string Reason = AgentText.Reason_Accepted();
				if (Value.IsNotBlank() && Key != 0)
				{
					ProfileAttributeValues[Key] = Value;
				}
				else
				{
					Reason = AgentText.Reason_Skipped();
				}
				Context.Logger.Information(AgentText.AttributeValue(), Key, Value, Reason);
			}

			SW.Stop();
			Context.Logger.Information(AgentText.AttributesElapsed(), SW.Elapsed);
		}

		return ProfileAttributeValues.ToImmutableDictionary();
	}
	/// <summary>
	/// Lazy iterator: the DbContext opens only on enumeration and closes when enumeration ends.
	/// Only available custom field value rows of this document are mapped.
	/// </summary>
	private IEnumerable<(long Key, string? Value)> CreateProfileAttributeValues_Custom(Frame<DocumentFilePacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		if (Options.Include_DocumentFileCustomFieldValue)
		{
			string DocumentFileId = Input.Id;

			if (DocumentCustomFieldValues.Value_To_Rows[DocumentFileId].ToList() is { Count: > 0 } rows)
			{
				using MigrationDbContext DbContext = ContextFactory.Invoke();

				foreach (var Custom in DbContext.DbSet<CustomFieldValuePacket>().AsNoTracking()
					.WhereRowIn(rows)
					.WhereStatusIsAvailable()
					.ToList())
				{
					var (AttributeKey, AttributeValue) = GetProfileAttributeValue(Custom, CustomFieldDefinitionResults, CustomFieldDefinitionFieldTypes, PicklistOptionResults);
					yield return (AttributeKey, AttributeValue);
				}
			}
		}
		else
		{
			Context.Logger.Skipped();
		}
	}
	/// <summary>
	/// Notes are sorted by update time, joined into one description, and trimmed from the left to
	/// the comment attribute's text limit.
	/// </summary>
	private IEnumerable<(long Key, string? Value)> CreateProfileAttributeValues_Comments(Frame<DocumentFilePacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		IEnumerable<(long Key, string? Value)> Returns = [];

		if (Options.Include_DocumentFileNote)
		{
			string DocumentFileId = Input.Id;

			List<NotePacket> Notes = [];

			using (var DbContext = ContextFactory.Invoke())
			{
				if (Options.Include_DocumentFileNote)
				{
					var rows = DocumentNotes.Value_To_Rows[DocumentFileId].ToList();
					if (rows.Any())
					{
						var Rows = DbContext.DbSet<NotePacket>().AsNoTracking().WhereRowIn(rows).ToList();
						Notes.Add(Rows.Select(x => x.Final));
					}

					Context.Logger.Success();
				}
				else
				{
					Context.Logger.Skipped();
				}

				Notes = Notes.OrderBy(x => x.Updated_At_Computed()).ToList();
				var Description = Notes.DateSubjectDescription_Computed();

				Returns = CreateProfileAttributeValues_Value(true, Description, Context, CommentAttribute, EllipsizePosition.Left);
			}
		}
		else
		{
			Context.Logger.Skipped();
		}

		return Returns;
	}
	/// <summary>
	/// Yields every key and value of the mapped category result; nothing when the result or its
	/// Values is null.
	/// </summary>
	private IEnumerable<(long Key, string? Value)> CreateProfileAttributeValues_Category(Frame<DocumentFilePacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		var Category = StorageAccess.GetIfPresentOrThrow(Input, CategoryResults, x => x.Final.DocumentCategory.Id, x => x.Final.DocumentCategory.Id);

		if (Category?.Values is { } Values)
		{
			foreach (var (Key, Value) in Values)
				yield return (Key, Value);

			Context.Logger.Success();
		}
	}
	/// <summary>
	/// The attribute value is the source frame's own Id, trimmed at the center if it is too long.
	/// </summary>
	private IEnumerable<(long Key, string? Value)> CreateProfileAttributeValues_UniversalId(Frame<DocumentFilePacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		if (Options.Include_DocumentFileCustomFieldValue_UniversalId)
		{
			string DocumentFileId = Input.Id;
			var Results = CreateProfileAttributeValues_Value(true, DocumentFileId, Context, UniversalIdAttribute, EllipsizePosition.Center);

			foreach (var Result in Results)
				yield return Result;

			Context.Logger.Success();
		}
		else
		{
			Context.Logger.Skipped();
		}
	}
	/// <summary>
	/// The attribute value is the source ReferenceCode, trimmed at the center if it is too long.
	/// </summary>
	private IEnumerable<(long Key, string? Value)> CreateProfileAttributeValues_LegacyDocId(Frame<DocumentFilePacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		if (Options.Include_DocumentFileCustomFieldValue_LegacyDocId)
		{
			string UniversalId = Input.Final.ReferenceCode;
			var Results = CreateProfileAttributeValues_Value(true, UniversalId, Context, LegacyDocIdAttribute, EllipsizePosition.Center);

			foreach (var Result in Results)
				yield return Result;

			Context.Logger.Success();
		}
		else
		{
			Context.Logger.Skipped();
		}
	}
	/// <summary>
	/// Yields at most one pair, the cabinet attribute's Id and the trimmed value; the definition is
	/// read only when the sequence is enumerated.
	/// </summary>
	private IEnumerable<(long Key, string? Value)> CreateProfileAttributeValues_Value(bool Enabled, string? Value, ConcurrentInjectorAgent9Context Context, AttributeApiCacheBase AttributeCache, EllipsizePosition Position)
	{
		if (Enabled)
		{
			var CabinetAttribute = AttributeCache.GetOrThrow();
			(long, string?) Custom_Local = (CabinetAttribute.Id, TrimAttributeValue(Value, CabinetAttribute, Position));
			yield return Custom_Local;
		}
	}
	/// <summary>
	/// A null value becomes the coalesced string. Only text-type attributes with a maxLen are
	/// shortened; for example, a 25-character value with maxLen 10 goes through Ellipsize(10,
	/// Position).
	/// </summary>
	private static string TrimAttributeValue(string? Value, CabinetAttributeDefinitionJson? Attribute, EllipsizePosition Position = EllipsizePosition.Left)
	{
		string Results = Value.Coalesce();
		if (Attribute is { } && Attribute.GetAttributeDefinitionType() == AttributeDefinitionType.Text)
		{
			if (Attribute?.maxLen is { } maxLen)
				Results = Results.Ellipsize(maxLen, Position);
		}
		return Results;
	}
}
