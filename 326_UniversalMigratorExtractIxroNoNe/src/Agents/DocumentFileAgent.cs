/*
 * Exports documents and folders from matters reached through ApiClient into a local directory
 * tree, optionally repeating the whole pass in continuous mode. Each pass clears the client cache
 * and picks the matters. It walks each matter's folder hierarchy into export items and reshapes
 * their relative paths by the configured organization mode. It then gives documents in the same
 * folder unique names and processes the items concurrently. Folders become directories and
 * documents are downloaded with their timestamps. The three attribute caches are shared by matter
 * listing, category lookup and the contact/matter path segments.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Security;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IxroNo.NetDocuments;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Extract.IxroNo.NetDocuments.Agents;

internal partial class DocumentFileAgent : AgentBase<DocumentFileAgentOptions, AgentArgs>
{
	/// <summary>
	/// Attribute caches whose Value?.Id names a custom attribute; when Value or Id is null that
	/// attribute is not used for lookups or requested with matters.
	/// </summary>
	public required ContactAttributeApiCache ContactAttribute { protected get; init; }
	public required MatterAttributeApiCache MatterAttribute { protected get; init; }
	public required Category1AttributeApiCache CategoryAttribute { protected get; init; }
	/// <summary>
	/// With allFolderIds at int.MaxValue its test is never true, so this returns true when resync
	/// is requested, migration is continuous or more than 100 matter ids are listed. Otherwise it
	/// returns Source_MatterIds_Include_All. Example: not requested, not continuous, 5 ids,
	/// Include_All false gives false.
	/// </summary>
	private bool Options_Resync_Initial()
	{
		var allFolderIds = int.MaxValue;
		if (Options.Resync_Initial_Requested is false)
			if (Options.Migration_Continuous is false)
				if (Options.EnumeratorOptions.Source_MatterIds.Length <= 100 || allFolderIds <= 100)
					return Options.EnumeratorOptions.Source_MatterIds_Include_All;

		return true;
	}

	private async Task InitialResyncAsync(ApiClient ApiClient, CancellationToken Token)
	{ }

	/// <summary>
	/// Runs one pass and yields whatever it yields. In continuous mode it waits
	/// Migration_Continuous_Delay and starts another pass until the token stops. A non-continuous
	/// run makes exactly one pass.
	/// </summary>
	protected override async IAsyncEnumerable<object> InvokeInternalAsync([EnumeratorCancellation] CancellationToken Token)
	{
		var loop = true;
		while (loop && Token.ShouldContinue())
		{
			if (Options.Migration_Continuous)
				AgentLogger.Warning(FE.Resources.Resources.Macros_Iteration_LoopingMigration, []);

			await foreach (var item in InvokeInternalAsync_Iteration(Token))
				yield return item;

			loop = Token.ShouldContinue() && Options.Migration_Continuous;
			if (loop)
			{
				AgentLogger.Information(FE.Resources.Resources.Macros_Iteration_Waiting, Options.Migration_Continuous_Delay.TotalMinutes);
				await SafeDelay.DelayAsync(Options.Migration_Continuous_Delay, Token);
			}
		}
	}

	/// <summary>
	/// Yields no items: all work is done by ProcessItemAsync while the item stream is consumed. A
	/// null default client ends the pass before anything runs.
	/// </summary>
	protected async IAsyncEnumerable<object> InvokeInternalAsync_Iteration([EnumeratorCancellation] CancellationToken Token)
	{
		var apiClient = Args.ApiClients.DefaultClient;
		if (apiClient is null)
			yield break;

		// Clearing the cache first means every pass, including continuous repeats, sees fresh
		// folder and document listings.
		await apiClient.Caching.ClearCacheAsync();
		if (Options.Destination_Path_PreviouslyProcessed_Skip)
			AgentLogger.Information(FE.Resources.Resources.Macros_Iteration_SkipProcessedItems, []);
		else
			AgentLogger.Information(FE.Resources.Resources.Macros_Iteration_IncludeProcessedItems, []);

		var allFolderIds = int.MaxValue;
		if (Options_Resync_Initial())
		{
			if (Options.Resync_Initial_Requested)
				AgentLogger.Warning(FE.Resources.Resources.Macros_Iteration_ResyncInitial_Forced_Requested, []);
			else
				AgentLogger.Warning(FE.Resources.Resources.Macros_Iteration_ResyncInitial_Forced_Automatic, []);

			AgentLogger.Warning(FE.Resources.Resources.Macros_Iteration_ResyncInitial_Forced_ExtendedTime, []);
		}

		if (Options_Resync_Initial())
			await InitialResyncAsync(apiClient, Token);

		if (Token.ShouldStop())
			yield break;

		// Matters are flattened into their items. Take(int.MaxValue) sets no practical limit.
		var list = ListMattersAsync(apiClient, Token)
			.WithGracefulCancellation(Token)
			.SelectMany(x => ListItemsAsync(apiClient, x, Token).WithGracefulCancellation(Token), (x, y) => y)
			.Take(allFolderIds);


		// Items are processed with at most Download_Concurrency running at once, so their
		// completion order is not the listing order.
		await list.WithGracefulCancellation(Token).ConvertAsync(y => ProcessItemAsync(apiClient, y, Token), Options.Download_Concurrency);
	}

	/// <summary>
	/// Folder items pass through unchanged. Document items are grouped by lower-cased relative
	/// path, so each group is one target directory. Each group is then passed to Fix so names
	/// within it become unique, shallower paths first.
	/// </summary>
	private List<FileSystemExportItem> FixTree(List<FileSystemExportItem> Source)
	{
		List<FileSystemExportItem> excepted = [];

		var folders = Source.OfType<FolderExportItem>().ToList();

		excepted.Add(folders);

		foreach (var x in Source
			.OfType<DocumentExportItem>()
			.Select(x => new { x, path = x.RelativePath.JoinPipe().ToLowerInvariant() })
			.GroupBy(g => g.path, g => g.x)
			.OrderBy(g => g.Key.Length))
		{
			var processed = x.ToList();
			var deleted = Fix(processed);
			excepted.Add(deleted);
		}

		return excepted;
	}

	/// <summary>
	/// First makes every name file-system safe, then gives every member of a case-insensitive
	/// duplicate group a suffix built from Answer.DataFilesName and the item's id. Singletons keep
	/// their name.
	/// </summary>
	private List<T> Fix<T>(List<T> Source) where T : FileSystemExportItem
	{
		var input = Source.ToList()
			.Select(x =>
			{
				var original = x;
				var normalized = (T)((FileSystemExportItem)x with { Name = FileSystem.SafeFileName(x.Name) });
				return new { original, normalized };
			})
			.Select(g => g.normalized)
			.ToList();

		List<T> single = [];
		foreach (var group in input.GroupBy(x => x.Name, StringComparer.InvariantCultureIgnoreCase))
		{
			var list = group.ToList();
			if (list.Count <= 1)
			{
				single.Add(list);
				continue;
			}

			foreach (var x in list)
			{
				var id = Id(x);
				var what = NameWithSuffix(x, $"{Answer.DataFilesName}_{id}");
				var alteration = (T)((FileSystemExportItem)x with { Name = what });
				single.Add(alteration);
			}
		}

		// Second pass: any name still colliding, for example when two items share a null id, is
		// retried with a counter suffix (1, 2, ...). Each retry is built from the item's own name,
		// not from the previous attempt. The dictionary keys guarantee case-insensitive uniqueness
		// in the result.
		var output = single;
		{
			var resolved = new Dictionary<string, T>(StringComparer.InvariantCultureIgnoreCase);
			foreach (var item in output)
			{
				var desired = item.Name;

				var i = 1;
				while (resolved.ContainsKey(desired))
					desired = NameWithSuffix(item, $"{FileNameSuffix}{i++}{FileNameSep}");

				var what = (T)((FileSystemExportItem)item with { Name = desired });
				resolved[desired] = what;
			}

			var processed = resolved.Values.ToList();
			return processed;
		}

		// Document or folder id used in the duplicate suffix; null when the wrapped record is
		// missing.
		static string? Id(FileSystemExportItem Input) => Input switch
		{
			DocumentExportItem document => document.Document?.DocId,
			FolderExportItem folder => folder.Folder?.DocId,
			_ => null,
		};
	}

	private async Task<ImmutableList<NevJson>> GetDocumentsInFolderAsync(ApiClient ApiClient, string FolderId)
	{
		var result = await ApiClient.Caching.Container_ListChildDocuments.InvokeAsync(FolderId);
		return result.Values.ToImmutableList();
	}

	private async Task<ImmutableList<NevJson>> GetFoldersInFolderAsync(ApiClient ApiClient, string FolderId)
	{
		var result = await ApiClient.Caching.Container_ListChildContainers.InvokeAsync(FolderId);
		return result.Values.ToImmutableList();
	}

	/// <summary>
	/// Collects the matter's whole tree before yielding anything, then rewrites relative paths.
	/// Default drops folders and paths. Category puts documents under their category only.
	/// CategoryPath puts the category before the folder path, and PathCategory after it. Path keeps
	/// everything. Only Path and PathCategory keep folder items, so only they create directories
	/// for folders.
	/// </summary>
	private async IAsyncEnumerable<FileSystemExportItem> ListItemsAsync(ApiClient ApiClient, ContactMatterJson Data, [EnumeratorCancellation] CancellationToken Token)
	{
		AgentLogger.Information(FE.Resources.Resources.Macros_Iteration_Matter, Data.Matter.Attributes.Name);

		var unknown = await ListItemsAsync(ApiClient, Data.Matter, Data.Matter, [], Token).ToListAsync();

		var export = new List<FileSystemExportItem>();
		switch (Options.Path_OrganizationMode)
		{
			case PathOrganizationMode.Default:
				export = unknown
					.Where(x => x is DocumentExportItem)
					.Select(x => x with { RelativePath = [] })
					.ToList();
				break;

			case PathOrganizationMode.Category:
				export = unknown
					.Where(x => x is DocumentExportItem)
					.Select(x => x with { RelativePath = CreatePath(x.CategoryName, Array.Empty<string>()) })
					.ToList();
				break;

			case PathOrganizationMode.CategoryPath:
				export = unknown
					.Where(x => x is DocumentExportItem)
					.Select(x => x with { RelativePath = CreatePath(x.CategoryName, x.RelativePath) })
					.ToList();
				break;

			case PathOrganizationMode.Path:
				export = unknown.ToList();
				break;

			case PathOrganizationMode.PathCategory:
			{
				var folders = unknown.OfType<FolderExportItem>().ToList();
				var document = unknown
					.Where(x => x is DocumentExportItem)
					.Select(x => x with { RelativePath = CreatePath(x.RelativePath, x.CategoryName) })
					.ToList();
				List<FileSystemExportItem> base1 = [];
				base1.Add(folders);
				base1.Add(document);
				export = base1;
				break;
			}
		}

		var found = FixTree(export);

		foreach (var x in found)
			yield return x;
	}

	/// <summary>
	/// Falls back to Blank.Name when the document category is blank, so a path segment is never
	/// empty.
	/// </summary>
	private static string CategoryName(string DocumentCategory)
	{
		var categoryValue = new[]
		{
			DocumentCategory,
			Blank.Name,
		}
			.WhereIsNotBlank()
			.Coalesce();

		return categoryValue;
	}

	/// <summary>
	/// Category after the path: ["A","B"] with "Tax" gives ["A","B","Tax"]. The other overload
	/// gives ["Tax","A","B"].
	/// </summary>
	private ImmutableArray<string> CreatePath(IEnumerable<string> RelativePath, string DocumentCategory)
	{
		List<string> files = [];
		files.Add(RelativePath);
		files.Add(CategoryName(DocumentCategory));
		return files.ToImmutableArray();
	}

	private ImmutableArray<string> CreatePath(string DocumentCategory, IEnumerable<string> RelativePath)
	{
		List<string> files = [];
		files.Add(CategoryName(DocumentCategory));
		files.Add(RelativePath);
		return files.ToImmutableArray();
	}

	/// <summary>
	/// Recursive walk of one folder. Documents and folders are gathered first, then documents are
	/// yielded, then each folder is followed immediately by its whole subtree (depth-first).
	/// RelativePath accumulates the safe folder names from the matter root down.
	/// </summary>
	private async IAsyncEnumerable<FileSystemExportItem> ListItemsAsync(ApiClient ApiClient, NevJson Matter, NevJson CurrentFolder, ImmutableArray<string> RelativePath, [EnumeratorCancellation] CancellationToken Token)
	{
		List<FileSystemExportItem> builder = [];

		if (Options.EnumeratorOptions.FileOptions.Include is true)
		{
			var files = await GetDocumentsInFolderAsync(ApiClient, CurrentFolder.EnvId);

			foreach (var x in files.WithGracefulCancellation(Token))
			{
				// The filter sees attributes derived from name and extension, with File always
				// set.
				var file = FileSystem.GetAttributesFromName(x.Attributes.Name, x.Attributes.Ext);
				file |= FileSystemAttributes.File;
				if (Options.EnumeratorOptions.FileOptions.Matches(file) is false)
					continue;


				if (x is null)
					continue;

				var path = RelativePath;
				// Category starts as the configured default. If the category attribute is set on
				// the document, its description wins, then its value, then the default. The
				// do/while(false) only gives the breaks somewhere to exit.
				var category = default(string?) ??
				               Options.Path_DocumentCategory_Default_Value;
				do
				{
					if (CategoryAttribute.Value?.Id is not { } id)
						break;

					if (x.CustomAttributes.TryGetValue(id) is not { } customAttribute)
						break;

					List<string?> hopper = [];
					hopper.Add(customAttribute.Description);
					hopper.Add(customAttribute.Value);
					hopper.Add(category);
					var next = hopper.WhereIsNotBlank().Coalesce();
					category = next;
				}
				while (false);

				var name = x.Attributes.Name;
				var extension = x.Attributes.Ext;
				// With ids included, "Memo" and id "42" become the two joined by the separator
				// before ".ext" is appended.
				if (Options.Path_Document_Id_Include)
					name = new[] { name, x.DocId }.WhereIsNotBlank().JoinSeparator();

				FileSystemExportItem exportItem = new DocumentExportItem
				{
					Matter = Matter,
					RelativePath = path,
					Document = x,
					CategoryName = category,
					Name = new[]
						{
							name,
							extension,
						}
						.JoinDot(),
				};

				builder.Add(exportItem);
			}
		}

		if (Options.EnumeratorOptions.FolderOptions.Include is true)
		{
			var folders = await GetFoldersInFolderAsync(ApiClient, CurrentFolder.EnvId);

			foreach (var folder in folders.WithGracefulCancellation(Token))
			{
				var what = FileSystem.GetAttributesFromName(folder.Attributes.Name) | FileSystemAttributes.Directory;
				if (Options.EnumeratorOptions.FolderOptions.Matches(what) is false)
					continue;

				// The path segment uses the safe name, or Blank.Name if that is blank. Name keeps
				// the raw folder name.
				var name = new[] { FileSystem.SafeFileName(folder.Attributes.Name), UniversalMigrator.Storage.MissingRecords.Blank.Name }.WhereIsNotBlank().Coalesce();
				var relative = RelativePath.Add(name);
				FileSystemExportItem exportItem = new FolderExportItem
				{
					Matter = Matter,
					RelativePath = relative,
					Folder = folder,
					Name = folder.Attributes.Name,
				};

				builder.Add(exportItem);
			}
		}

		#region DOCUMENT

		var documents = builder.OfType<DocumentExportItem>().ToList();
		var folders1 = builder.OfType<FolderExportItem>().ToList();

		foreach (var x in documents.WithGracefulCancellation(Token))
			yield return x;
		#endregion

		#region FOLDERS
		foreach (var x in folders1.WithGracefulCancellation(Token))
		{
			yield return x;

			var sub = await ListItemsAsync(ApiClient, Matter, x.Folder, x.RelativePath, Token).ToListAsync();
			foreach (var subX in sub)
				yield return subX;
		}
		#endregion
	}

	/// <summary>
	/// Uses the configured matter ids, or every workspace when Include_All is set. Each configured
	/// attribute id is requested together with its description id, so the returned matters carry
	/// both value and description.
	/// </summary>
	private async IAsyncEnumerable<ContactMatterJson> ListMattersAsync(ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
	{
		var matterIds = Options.EnumeratorOptions.Source_MatterIds;
		if (Options.EnumeratorOptions.Source_MatterIds_Include_All)
		{
			matterIds = (await ApiClient.Workspace.ListAsync()
				.WithGracefulCancellation(Token).ToListAsync())
				.Select(x => new EnvMatterId { EnvId = x.EnvId })
				.OfType<MatterId>()
				.ToImmutableArray();
		}

		var attributeIds = new[]
			{
				CategoryAttribute.Value?.Id,
				ContactAttribute.Value?.Id,
				MatterAttribute.Value?.Id,
			}
			.WhereIsNotNull()
			.SelectMany(x => new[] { x, AttributeDefinitions.DescriptionId(x) })
			.Select(x => x)
			.ToImmutableHashSet();

		foreach (var x in matterIds.WithGracefulCancellation(Token))
		{
			var matter = await ApiClient.GetMattersAsync(x, attributeIds);

			foreach (var y in matter)
			{
				if (y is null)
					continue;

				var faster = new ContactMatterJson { Matter = y };
				yield return faster;
			}
		}
	}

	/// <summary>
	/// Dispatches by item type; other types are ignored. Any exception is logged as a warning so
	/// one failing item does not stop the others.
	/// </summary>
	private async Task ProcessItemAsync(ApiClient ApiClient, FileSystemExportItem Item, CancellationToken Token)
	{
		try
		{
			switch (Item)
			{
				case DocumentExportItem item:
					await ProcessItemAsync(ApiClient, item, Token);
					break;

				case FolderExportItem folder:
					await ProcessItemAsync(ApiClient, folder, Token);
					break;
			}
		}
		catch (Exception ex)
		{
			AgentLogger.Warning("Could not process {Item}: {Error}", Item.Name, ex.Message);
		}
	}

	/// <summary>
	/// Builds the two leading folders: contact then matter. Each is the attribute value and
	/// description joined, with SpotId when the attribute is absent. A blank matter segment falls
	/// back to the matter name, then Matter_Contact_NotSet. The matter id is appended when
	/// Path_Matter_Id_Include is set.
	/// </summary>
	private List<string> CreatePath(NevJson Input)
	{
		var spot8 = AttributeIds.SpotId;
		var spot9 = AttributeIds.SpotId;

		if (Input.CustomAttributes.TryGetValue(ContactAttribute.Value?.Id) is { } contact)
		{
			var spot0 = new[] { contact.Value.Coalesce(), contact.Description.Coalesce() };
			var spot1 = spot0.WhereIsNotBlank();
			spot8 = spot1.JoinSeparator();
		}

		if (Input.CustomAttributes.TryGetValue(MatterAttribute.Value?.Id) is { } matter)
		{
			var spot0 = new[] { matter.Value.Coalesce(), matter.Description.Coalesce() };
			var spot1 = spot0.WhereIsNotBlank();
			spot9 = spot1.JoinSeparator();
		}

		if (spot9.IsBlank())
		{
			var spot0 = new[] { Input.Attributes.Name, Macros.Matter_Contact_NotSet };
			var spot1 = spot0.WhereIsNotBlank();
			spot9 = spot1.Coalesce();
		}

		if (Options.Path_Matter_Id_Include)
			spot9 = new[] { spot9, Input.DocId }.WhereIsNotBlank().JoinSeparator();

		var temp = new List<string> { spot8, spot9 };
		var temp1 = FileSystem.SafeFilePath(temp);
		return temp1;
	}

	/// <summary>
	/// Creates destination/contact/matter/relative path and copies the folder's dates. Last access
	/// is set to the modified time. Failures setting times are ignored.
	/// </summary>
	private async Task ProcessItemAsync(ApiClient ApiClient, FolderExportItem Item, CancellationToken Token)
	{
		List<string> files = [];
		var folder = CreatePath(Item.Matter);
		files.Add(folder);
		var path1 = Options.EnumeratorOptions.Destination_Path.Parse();
		var path2 = path1.AsPath();
		var file = path2
			.Combine(files)
			.Combine(Item.RelativePath)
			.ContentPath;
		var created = Item.Folder.Attributes.Created.UtcDateTime;
		var modified = Item.Folder.Attributes.Modified.UtcDateTime;
		Directory.CreateDirectory(file);
		try
		{
			Directory.SetCreationTimeUtc(file, created);
			Directory.SetLastAccessTimeUtc(file, modified);
			Directory.SetLastWriteTimeUtc(file, modified);
		}
		catch (Exception)
		{ }
	}

	/// <summary>
	/// Target is destination/contact/matter/relative path/name, the same layout folders use.
	/// </summary>
	private async Task ProcessItemAsync(ApiClient ApiClient, DocumentExportItem Item, CancellationToken Token)
	{
		if (Token.ShouldStop())
			return;

		var linkCreatedModified = Options.Destination_Path_LinkCreatedAndModified;
		var folder = CreatePath(Item.Matter);
		var file = Options.EnumeratorOptions.Destination_Path.Parse()
			.AsPath()
			.Combine(folder)
			.Combine(Item.RelativePath)
			.Combine(Item.Name)
			.ContentPath;

		var run = true;
		var creationTime = Item.Document.Attributes.Created.UtcDateTime;
		var modifyTime = Item.Document.Attributes.Modified.UtcDateTime;
		var fileExists = false;
		// Skip test runs only when skipping is enabled and the file exists. With linking, the
		// file's creation time is compared, because linking stamps creation with the modified time
		// below. Without it, the last write time is compared. A DateTimes.Match of creation time
		// also skips.
		if (true
		    && Options.Destination_Path_PreviouslyProcessed_Skip
		    && File.Exists(file))
		{
			fileExists = true;
			var fileModified = File.GetLastWriteTimeUtc(file);
			var fileCreated = File.GetCreationTimeUtc(file);

			var fileMatches = linkCreatedModified ? fileCreated :fileModified;
			if (fileMatches == modifyTime)
				run = false;
			else if (DateTimes.Match(fileCreated, modifyTime))
				run = false;
			else run = true;
		}

		if (true
		    && run)
		{
			//local preservation
			{
				// fileExists is only set by the skip test, so with skipping off an existing file
				// is logged as a download, not an overwrite.
				if (fileExists)
					AgentLogger.Information(FE.Resources.Resources.DocumentAgent_Overwriting_File, file);
				else
					AgentLogger.Information(FE.Resources.Resources.DocumentAgent_Downloading_File, file);

				var isUpdated = false;
				DocumentDownloadRequest request = new ()
				{
					EnvId = Item.Document.EnvId,
				};

				// The download goes to a temporary file that is copied over the target. The
				// do/while(false) exits early on cancellation or a missing download, leaving
				// isUpdated false.
				using var temporaryFile = await ApiClient.Document.DownloadAsync(request, Token);
				do
				{
					if (Token.ShouldContinue() is false)
						break;

					if (temporaryFile is not { } reference)
						break;

					File2.Copy(Source: reference.FullPath, Destination: file, Overwrite: true);

					if (Options.Path_Document_Metadata_Include)
						WriteAlternateDataStreams(file, Item);

					isUpdated = true;
				}
				while (false);

				if (isUpdated)
				{
					try
					{
						// Timestamps are written only after a successful copy. Linking sets
						// creation to the modified time so the next skip test matches.
						var createTime = linkCreatedModified ? modifyTime : creationTime;
						File.SetCreationTimeUtc(file, createTime);
						File.SetLastAccessTimeUtc(file, modifyTime);
						File.SetLastWriteTimeUtc(file, modifyTime);
					}
					catch (Exception)
					{ }
				}
			}
		}
	}

	/// <summary>
	/// Stores matter JSON, document JSON and a SHA1 hex hash of the just-written file as named
	/// streams on it. The hash is taken before the streams are written. Any failure leaves the
	/// downloaded file in place.
	/// </summary>
	private static void WriteAlternateDataStreams(string PathToCreate, DocumentExportItem Item)
	{
		try
		{
			var matter = ConfiguredJsonSerializers.Default.Serialize(Item.Matter);
			var doc = ConfiguredJsonSerializers.Default.Serialize(Item.Document);
			var fingerprint = HashCodeAlgorithms.SHA1.HashPath(PathToCreate).Format().AsHexString();
			WriteAlternateDataStream(PathToCreate, StreamNames.MatterJson, matter);
			WriteAlternateDataStream(PathToCreate, StreamNames.DocumentJson, doc);
			WriteAlternateDataStream(PathToCreate, StreamNames.SHA1, fingerprint);
		}
		catch (Exception)
		{ }
	}

	/// <summary>
	/// The "path:name" form addresses a named stream of the file. Write errors are swallowed.
	/// </summary>
	private static void WriteAlternateDataStream(string PathToCreate, string StreamName, string Content)
	{
		try
		{
			File.WriteAllText(PathToCreate + $":{StreamName}", Content);
		}
		catch (Exception)
		{ }
	}
}
