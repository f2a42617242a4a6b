/*
 * Walks the document libraries reachable through Microsoft Graph and emits one context record for
 * each site, drive, folder, file, file version, list, list column and list item it finds.
 * GetItemsAsync seeds a work stack with ExtractRootsAsync, which turns the configured scopes into
 * site, drive and folder roots. It merges every queued stream, yields each record, and then queues
 * further Extract* streams according to the record's content type and the enabled Include_*
 * switches. Each Extract* method makes one Graph request and emits a context carrying any error
 * before its children. Every child is a copy of its parent context with Content, Parent,
 * ObjectPath and the matching typed slot replaced.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Graph;
using UniversalMigrator.Storage;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using Microsoft.Kiota.Abstractions;

namespace UniversalMigrator.Extract.Graph.Agents;

/// <summary>
/// Each item is a DocumentFileContext that carries one Graph object in Content, along with the
/// site, drive, list and folder path through which it was reached.
/// </summary>
class DocumentFileAgent : Agent<DocumentFileContext, Include_Any>
{
	public required Include_Matter Include_Matter { protected get; init; }

	/// <summary>
	/// The folder and file switches decide which child streams GetItemsAsync queues. Turning both
	/// off stops the walk at drive and folder level.
	/// </summary>
	public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
	public required Include_DocumentFolderNote Include_DocumentFolderNote { protected get; init; }
	public required Include_DocumentFolderCustomFieldDefinition Include_DocumentFolderCustomFieldDefinition { protected get; init; }
	public required Include_DocumentFolderCustomFieldValue Include_DocumentFolderCustomFieldValue { protected get; init; }

	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }
	public required Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { protected get; init; }
	public required Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { protected get; init; }

	/// <summary>
	/// The version switch is asked two things: whether versions are listed at all, and, for each
	/// version, whether the latest or an older version should be kept.
	/// </summary>
	public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
	public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }

	public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

	/// <summary>
	/// The scope values are the starting points that ExtractRootsAsync hands to drive discovery.
	/// </summary>
	public required Authorization_Scope<ImmutableArray<Include_Content>?> Scope { protected get; init; }
	/// <summary>
	/// Holds (drive id, item id) pairs that are dropped from every folder listing, so excluded
	/// items and their subtrees are never visited.
	/// </summary>
	public required ExcludeDriveItemsCache ExcludeCache { protected get; init; }
	/// <summary>
	/// Each included id from the CSV filter is treated as a site id and becomes an extra
	/// drive-by-site scope.
	/// </summary>
	public required Filter_Ids_FromCsv<MatterPacket> Filter { protected get; init; }

	/// <summary>
	/// Limits item processing to the same width that GetItemsAsync uses when it merges its Graph
	/// request streams.
	/// </summary>
	protected override int? Maximum_Concurrent_Items()
	{
		return AgentConcurrency.WebRequests;
	}

	/// <summary>
	/// Removes blank values and then coalesces what remains. The user id is listed first, so the
	/// app id is only reached when the user id is blank.
	/// </summary>
	protected static string GetUserOrApp(string UserId, string AppId)
	{
		return new[]{UserId, AppId}
			.WhereIsNotBlank().Coalesce();
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileContext Input, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		var api = Input.GetApiClient();

		async Task<TemporaryFile?> DownloadDriveItemAsync()
		{
			TemporaryFile? ret = null;

			if (Input.Drive?.Id is { } driveId)
			{
				if (Input.DriveItem?.Id is { } driveItemId)
				{
					if (Input.DriveItemVersionStreamSource is DriveItem driveItem)
					{
						ret = await api.Client.Drives[driveId].Items[driveItem.Id].Content.DownloadAsync().DefaultAwait();
					}
					else if (Input.DriveItemVersionStreamSource is DriveItemVersion driveItemVersion)
					{
						ret = await api.Client.Drives[driveId].Items[driveItemId].Versions[driveItemVersion.Id].Content.DownloadAsync().DefaultAwait();
					}
				}
			}

			return ret;
		}

		yield break;
	}

	protected override async IAsyncEnumerable<DocumentFileContext> GetItemsAsync(CancellationToken Token)
	{
		// With no configured API clients, nothing is enumerated at all.
		if (ApiClients.ApiClients.Any())
		{
			var RootContext = new DocumentFileContext(ApiClients.ApiClients)
			{
				Content = null,
				Parent = null,
				FolderPath = [],
				ObjectPath = [],
				Site = null,
				Drive = null,
				DriveSharepointIds = null,
				DriveItem = null,
				DriveItemVersion = null,
				DriveItemVersionIndex = null,
				DriveItemVersionStreamSource = null,
				List = null,
				ListColumn = null,
				ListItem = null,
			};

			var Scopes = new List<Include_Content>();
			Scopes.Add(Scope.TryGetValues());
			// For example, filter ids "a" and "b" add two Include_Drives_BySiteId scopes, and
			// these are discovered along with the authorization scope.
			Scopes.Add(Filter.AllIncludedIds().Select(x => new Include_Drives_BySiteId {Site_Id = x}));

			// Holds the streams still to be drained. Records handled in the switch below push new
			// streams here while the merge is running.
			var Pending = new ConcurrentStack<IAsyncEnumerable<DocumentFileContext>>();
			Pending.Add(ExtractRootsAsync(RootContext, Scopes, Token));

			// The outer loop starts the merge again if streams remain after a consuming pass ends.
			while (Pending.Any())
			{
				await foreach (var item in Pending.GetConsumingEnumerable().MergeAsync(() => AgentConcurrency.WebRequests).WhereIsNotNull().DefaultAwait())
				{
					// The record is yielded before its children are queued, so parents always come
					// out ahead of what they contain.
					yield return item;

					switch (item.Content)
					{
						case Drive drive:
							if (Include_DocumentFile.IsEnabled(false) || Include_DocumentFolder.IsEnabled(false))
							{
								Pending.Add(ExtractDriveItemsAsync(item, drive, Token));
							}
							break;

						// Folder records come back here from ExtractFolderItemsAsync and queue
						// their own children, which is how the whole folder tree is walked level
						// by level.
						case DriveItem folder when folder.IsFolder():
							if (Include_DocumentFolderCustomFieldValue.IsEnabled(false))
							{
								Pending.Add(ExtractMetadataAsync(item, folder, Token));
							}
							if (Include_DocumentFile.IsEnabled(false) || Include_DocumentFolder.IsEnabled(false))
							{
								Pending.Add(ExtractFolderItemsAsync(item, folder, Token));
							}
							break;

						case DriveItem file when file.IsFile():
							if (Include_DocumentFileCustomFieldValue.IsEnabled(false))
							{
								Pending.Add(ExtractMetadataAsync(item, file, Token));
							}
							// Unlike the other switches, this one is called without the false
							// argument.
							if (Include_DocumentFileVersion.IsEnabled())
							{
								Pending.Add(ExtractVersionItemsAsync(item, file, Token));
							}
							break;

						// SharepointIds records come only from ExtractRootsAsync, one per drive.
						// They lead to the list behind the drive and then to its column
						// definitions.
						case SharepointIds ids:
							if (Include_DocumentFileCustomFieldDefinition.IsEnabled(false) || Include_DocumentFolderCustomFieldDefinition.IsEnabled(false))
							{
								Pending.Add(ExtractCustomListAsync(item, ids, Token));
							}
							break;

						case Microsoft.Graph.Models.List list:
							if (Include_DocumentFileCustomFieldDefinition.IsEnabled(false) || Include_DocumentFolderCustomFieldDefinition.IsEnabled(false))
							{
								Pending.Add(ExtractCustomListFieldsAsync(item, list, Token));
							}
							break;
					}
				}
			}
		}
	}

	IAsyncEnumerable<DocumentFileContext> ExtractDriveItemsAsync(DocumentFileContext Context, Drive Input, CancellationToken Token)
	{
		// Starts at the drive's root folder. A null drive or id passes a blank drive id, which
		// yields only the error context.
		return ExtractFolderItemsAsync(Context, Input?.Id, DriveItems.RootFolderId, Token);
	}

	IAsyncEnumerable<DocumentFileContext> ExtractFolderItemsAsync(DocumentFileContext Context, DriveItem Input, CancellationToken Token)
	{
		return ExtractFolderItemsAsync(Context, Context.Drive?.Id, Input.Id, Token);
	}

	/// <summary>
	/// Children are gathered into a list before anything is yielded, because C# does not allow
	/// yield return inside a try block that has a catch. On failure the list stays empty and the
	/// exception travels in the error context instead.
	/// </summary>
	async IAsyncEnumerable<DocumentFileContext> ExtractFolderItemsAsync(DocumentFileContext Context, string? DriveId, string? FolderId, CancellationToken Token)
	{
		var Api = Context.GetApiClient();

		var ret = new List<DriveItem>();
		Exception? e = null;
		try
		{
			if (DriveId.IsNotBlank() && FolderId.IsNotBlank())
			{
				ret = await Api.Client.Drives[DriveId].Items[FolderId].Children
					.ListAsync(Token).ToListAsync(Token).DefaultAwait();
				// Items without an id are checked under their coalesced id, so they are only
				// excluded if that pair is in the cache.
				ret = ret.Where(x => !ExcludeCache.DistinctValues.Contains((DriveId, x.Id.Coalesce()))).ToList();
			}
		}
		catch (Exception ex)
		{
			ex.Ignore();
			e = ex;
		}

		yield return Context.WithError(e);

		foreach (var item in ret)
		{
			var folderItemDisplayName = item.GetDisplayName();
			// Only folders extend FolderPath, so a file's path names the folder that contains it
			// rather than the file itself.
			var folderPath = item.IsFolder() ? Context.FolderPath.Add(folderItemDisplayName) : Context.FolderPath;
			yield return Context with {Content = item, Parent = Context.Content, ObjectPath = Context.ObjectPath.Add(item), FolderPath = folderPath, DriveItem = item};
		}
	}

	async IAsyncEnumerable<DocumentFileContext> ExtractCustomListAsync(DocumentFileContext Context, SharepointIds Ids, CancellationToken Token)
	{
		var Api = Context.GetApiClient();

		var ret = new List<Microsoft.Graph.Models.List>();
		Exception? e = null;
		try
		{
			// Both ids must be present and not blank. Otherwise no request is made and only the
			// error context is emitted.
			if (Ids.SiteId is { } SiteId && Ids.ListId is { } ListId && SiteId.IsNotBlank() && ListId.IsNotBlank())
			{
				var list = await Api.Client.Sites[SiteId].Lists[ListId].GetAsync(null, Token).DefaultAwait();

				if (list is not null)
				{
					ret.Add(list);
				}
			}
		}
		catch (Exception ex)
		{
			ex.Ignore();
			e = ex;
		}

		yield return Context.WithError(e);

		foreach (var item in ret)
		{
			yield return Context with {Content = item, Parent = Context.Content, ObjectPath = Context.ObjectPath.Add(item), List = item};
		}
	}

	async IAsyncEnumerable<DocumentFileContext> ExtractCustomListFieldsAsync(DocumentFileContext Context, Microsoft.Graph.Models.List Input, CancellationToken Token)
	{
		var Api = Context.GetApiClient();

		var ret = new List<ColumnDefinition>();
		Exception? e = null;
		try
		{
			// The site and list ids come from the DriveSharepointIds that ExtractRootsAsync set on
			// the context, not from the list object passed in.
			if (Context.DriveSharepointIds?.SiteId is { } SiteId && Context.DriveSharepointIds?.ListId is { } ListId && SiteId.IsNotBlank() && ListId.IsNotBlank())
			{
				var result = await Api.Client.Sites[SiteId].Lists[ListId].Columns.GetAsync(null, Token).DefaultAwait();

				ret.AddRange(result?.Value.EmptyIfNull() ?? []);
			}
		}
		catch (Exception ex)
		{
			ex.Ignore();
			e = ex;
		}

		yield return Context.WithError(e);

		foreach (var item in ret)
		{
			yield return Context with {Content = item, Parent = Context.Content, ObjectPath = Context.ObjectPath.Add(item), ListColumn = item};
		}
	}

	async IAsyncEnumerable<DocumentFileContext> ExtractVersionItemsAsync(DocumentFileContext Context, DriveItem Input, CancellationToken Token)
	{
		var Api = Context.GetApiClient();
		var ret = new List<DriveItemVersion>();
		Exception? e = null;
		try
		{
			if (Context.Drive?.Id is { } DriveId && Input?.Id is { } FolderId)
			{
				ret = await Api.Client.Drives[DriveId].Items[FolderId].Versions
					.ListAsync(Token).ToListAsync(Token).DefaultAwait();
			}
		}
		catch (Exception ex)
		{
			ex.Ignore();
			e = ex;
		}

		yield return Context.WithError(e);

		// Index 0 is treated as the latest version. RevIdx counts down from the total: with 3
		// versions, index 0 gets 3 and index 2 gets 1.
		foreach (var item in ret.WithIndexes())
		{
			var (Idx, Version) = item;
			var RevIdx = ret.Count - Idx;

			var IsLastVersion = Idx == 0;

			if (!Include_DocumentFileVersion.Includes_Version(IsLastVersion))
			{
				continue;
			}

			// The latest version is downloaded through the drive item itself, while older versions
			// are downloaded through their version entry.
			var StreamSource = IsLastVersion ? Input : (object)Version;

			yield return Context with {Content = Version, Parent = Context.Content, ObjectPath = Context.ObjectPath.Add(Version), FolderPath = Context.FolderPath, DriveItemVersion = Version, DriveItemVersionIndex = RevIdx, DriveItemVersionStreamSource = StreamSource};
		}
	}

	async IAsyncEnumerable<DocumentFileContext> ExtractMetadataAsync(DocumentFileContext Context, DriveItem Input, CancellationToken Token)
	{
		var Api = Context.GetApiClient();

		var ret = new List<ListItem>();
		Exception? e = null;
		try
		{
			if (Context.Drive?.Id is { } DriveId && Input?.Id is { } ItemId)
			{
				// Reads the list item that holds the drive item's column values, which carries the
				// custom field values of a file or folder.
				ret = await Api.Client.Drives[DriveId].Items[ItemId].ListItem
					.ListAsync(Token).ToListAsync(Token).DefaultAwait();
			}
		}
		catch (Exception ex)
		{
			ex.Ignore();
			e = ex;
		}

		yield return Context.WithError(e);

		foreach (var item in ret)
		{
			yield return Context with {Content = item, Parent = Context.Content, ObjectPath = Context.ObjectPath.Add(item), FolderPath = Context.FolderPath, ListItem = item};
		}
	}

	async IAsyncEnumerable<DocumentFileContext> ExtractRootsAsync(DocumentFileContext Context, IEnumerable<Include_Content> Scopes, CancellationToken Token)
	{
		var Api = Context.GetApiClient();

		// These caches keep one object per id, so a drive, site or folder reached by several
		// scopes is fetched once and then reused as the same instance.
		Dictionary<string, Drive> AllDrives = new();
		Dictionary<string, Site> AllSites = new();
		Dictionary<string, SharepointIds> AllIds = new();
		Dictionary<string, DriveItem> AllItems = new();

		// These sets stop duplicate yields. Each site, drive, list and folder root is emitted
		// once, however many scopes point at it.
		HashSet<string> YieldedDriveIds = [];
		HashSet<string> YieldedSiteIds = [];
		HashSet<string> YieldedListIds = [];
		HashSet<string> YieldedFolderIds = [];

		await foreach (var result in DiscoverDrives.DiscoverDrivesFromScopeAsync(Api, Scopes, Token).DefaultAwait())
		{
			var ResultIsDriveScope = false;
			Drive? MyDrive = null;
			string? MyDriveId = null;

			SharepointIds? MyIds = null;

			var ResultIsListScope = false;
			var ResultIsSiteScope = false;
			Site? MySite = null;
			string? MyDriveSitesSiteId = null;

			var ResultIsFolderScope = false;
			DriveItem? MyItem = null;
			string? MyItemId = null;

			var ResultException = result.Error;
			try
			{
				if (ResultException is null)
				{
					if (result.Result is not null)
					{
						// The drive is fetched again by id, even though discovery already returned
						// it, and the cached instance is preferred when that id has been seen
						// before.
						var Response = await Api.Client.Drives[result.Result.Id].GetAsync(null, Token).DefaultAwait();

						MyDrive = AllDrives.TryGetValue(Response?.Id!) ?? Response;
						if (MyDrive is not null && MyDrive.Id is {} DriveId && DriveId.IsNotBlank())
						{
							MyDriveId = DriveId;
							AllDrives[DriveId] = MyDrive;
						}
					}

					if (MyDriveId is { } ExistingMyDriveId)
					{
						MyIds = AllIds.TryGetValue(ExistingMyDriveId);

						if (MyIds is null)
						{
							// The SharePoint ids of the drive root supply the site id used below
							// and the list id used later by ExtractCustomListFieldsAsync.
							var Response = await Api.Client.Drives[ExistingMyDriveId].Root.GetSharepointIdsAsync(Token).DefaultAwait();

							MyIds = Response;
							if (MyIds is not null)
							{
								AllIds[ExistingMyDriveId] = MyIds;
							}
						}

						if (MyIds?.SiteId is { } SiteId && SiteId.IsNotBlank())
						{
							MyDriveSitesSiteId = SiteId;
						}
					}

					if (MyDriveSitesSiteId is { } ExistingMyDriveSitesSiteId && ExistingMyDriveSitesSiteId.IsNotBlank())
					{
						MySite = AllSites.TryGetValue(ExistingMyDriveSitesSiteId);

						if (MySite is null)
						{
							var Response = await Api.Client.Sites[ExistingMyDriveSitesSiteId].GetAsync(null, Token).DefaultAwait();

							MySite = Response;
							if (MySite is not null)
							{
								AllSites[ExistingMyDriveSitesSiteId] = MySite;
							}
						}
					}

					// Every result without an error can produce a list record. Site and drive
					// records require an Include_Drives source, and folder records require a
					// folder scope whose item was resolved.
					ResultIsListScope = true;

					if (result.Source is Include_Drives)
					{
						ResultIsSiteScope = true;
						ResultIsDriveScope = true;
					}

					if (result.Source is Include_Folders_ById fld)
					{
						if (fld.Drive_Id is {} DriveId && fld.Folder_Id is {} FolderId
							&& DriveId.IsNotBlank() && FolderId.IsNotBlank())
						{
							var Item = await Api.Client.Drives[DriveId].Items[FolderId].GetAsync(null, Token).DefaultAwait();

							MyItem = AllItems.TryGetValue(Item?.Id!) ?? Item;
							if (MyItem is not null && MyItem.Id is {} ItemId && ItemId.IsNotBlank())
							{
								MyItemId = ItemId;
								AllItems[ItemId] = MyItem;
								ResultIsFolderScope = true;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ex.Ignore();
				// Values resolved before the failure are kept. If the folder fetch throws, for
				// example, the site, list and drive records can still be emitted after the error.
				ResultException = ex;
			}

			if (ResultException is not null)
			{
				yield return Context.WithError(ResultException);
			}

			if (ResultIsSiteScope && MySite is not null && MyDriveSitesSiteId.IsNotBlank() && YieldedSiteIds.Add(MyDriveSitesSiteId!))
			{
				yield return Context with {Content = MySite, Site = MySite, Parent = Context.Content, ObjectPath = Context.ObjectPath.Add(MySite), FolderPath = []};
			}

			if (ResultIsListScope && MySite is not null && MyDrive is not null && MyIds is not null && MyDriveId.IsNotBlank() && YieldedListIds.Add(MyDriveId!))
			{
				// The list record's ObjectPath stops at the drive. The SharepointIds object
				// appears only as Content.
				yield return Context with {Content = MyIds, Site = MySite, Drive = MyDrive, DriveSharepointIds = MyIds, Parent = Context.Content, ObjectPath = Context.ObjectPath.AddRange(MySite, MyDrive)};
			}

			if (ResultIsDriveScope && MySite is not null && MyDrive is not null && MyDriveId.IsNotBlank() && YieldedDriveIds.Add(MyDriveId!))
			{
				var DisplayName = MyDrive.GetDisplayName();

				yield return Context with {Content = MyDrive, Site = MySite, Drive = MyDrive, DriveSharepointIds = MyIds, Parent = Context.Content, ObjectPath = Context.ObjectPath.AddRange(MySite, MyDrive), FolderPath = Context.FolderPath.AddRange(DisplayName)};
			}

			if (ResultIsFolderScope && MyItem is not null && MySite is not null && MyDrive is not null && MyItemId.IsNotBlank() && YieldedFolderIds.Add(MyItemId!))
			{
				var DisplayName = MyDrive.GetDisplayName();
				var MyStack = await GetFolderStackAsync(Context.GetApiClient(), MySite, MyDrive, MyItem, Token).DefaultAwait();

				// FolderPath becomes the drive name followed by each ancestor folder name. For
				// example, a scope on folder B inside A gives [drive, A, B].
				yield return Context with {Content = MyItem, Site = MySite, Drive = MyDrive, DriveSharepointIds = MyIds, Parent = Context.Content, ObjectPath = Context.ObjectPath.AddRange(MySite, MyDrive).AddRange(MyStack), FolderPath = Context.FolderPath.Add(DisplayName).AddRange(MyStack.Select(x => x.GetDisplayName()))};
			}
		}
	}

	/// <summary>
	/// Climbs from the item through ParentReference, fetching each parent from Graph, until it
	/// reaches the root or an item with no usable parent id. Folders are prepended, so the result
	/// runs from the topmost folder below the root down to the item. For root &gt; A &gt; B it
	/// returns [A, B].
	/// </summary>
	async Task<LinkedList<DriveItem>> GetFolderStackAsync(ApiClient ApiClient, Site MySite, Drive MyDrive, DriveItem MyItem, CancellationToken Token)
	{
		var ret = new LinkedList<DriveItem>();

		for (var x = (DriveItem?)MyItem; x is not null; )
		{
			var y = x;
			x = null;

			// The root itself is never added, so a scope on the drive root gives an empty stack.
			if (y.IsRoot())
			{
				y = null;
			}
			else
			{
				if (y.IsFolder())
				{
					// Non-folder items are left out of the stack, but the climb still continues
					// through their parent.
					ret.AddFirst(y);
				}

				if (y.ParentReference?.Id is {} ParentReferenceId)
				{
					if (ParentReferenceId.IsNotBlank())
					{
						x = await ApiClient.Client.Drives[MyDrive.Id!].Items[ParentReferenceId].GetAsync(cancellationToken: Token).DefaultAwait();
					}
				}
			}
		}

		return ret;
	}
}
