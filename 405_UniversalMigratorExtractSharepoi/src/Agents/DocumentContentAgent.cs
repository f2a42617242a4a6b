/*
 * Streams items from the configured document lists and turns each one into migration frames.
 * GetItemsAsync narrows the lists to the authorized scope, then reads them one folder level at a
 * time, starting from each root folder and queuing subfolders that report children.
 * ConvertItemAsync turns each streamed item into output. A folder becomes one folder packet. A
 * file first has its versions listed, then yields a file packet, then for each version downloads
 * the content to a cache path and yields exception frames plus a version packet. Both methods rely
 * on ApiClients.DefaultClient; when it is null, GetItemsAsync yields no items.
 */
namespace UniversalMigrator.Extract.Sharepoint.Agents;

internal class DocumentContentAgent : Agent<StreamItemJson, Include_Any>
{
    /// <summary>
    /// Each Include_ setting decides whether one kind of output is built. The folder, file and
    /// version settings are only acted on when IsEnabled or their Includes_ checks pass. The cache
    /// and scope path settings decide where content is written and which paths are streamed.
    /// </summary>
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
    public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }
    public required Include_DocumentContent_ScopePath Include_DocumentContent_ScopePath { protected get; init; }
    /// <summary>
    /// Holds the list ids GetItemsAsync may read; lists the API returns outside this set are
    /// dropped.
    /// </summary>
    public required Authorization_Scope_Lists Authorization_Scope_Lists { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(StreamItemJson Input, QueryExtractorInputContext InputContext)
    {
        var Id = Input.Id.Coalesce();
        var Created_At = Input.Created_At;
        var Updated_At = Input.Updated_At;
        var Created_By = Input.Created_By.Coalesce();
        var Updated_By = Input.Updated_By.Coalesce();
        var Sources_Frame_Content = Serialize(Input);
        // Folders use their own path, but files use their parent's path, so a file lands in the
        // same relative folder as its containing folder item. For example, folder "/Docs/A" and
        // file "/Docs/A/x.txt" with Parent_Path "/Docs/A" both split into ["Docs","A"].
        var FolderPath = Input.IsFolder() ? Input.Full_Path : Input.Parent_Path;
        // A blank path keeps the empty folder name instead of joining zero segments.
        var FolderRelativePath = FolderNames.EmptyFolderName;
        if (FolderPath.IsNotBlank())
        {
            var RelativePathSegments = FolderPath.SplitPath(StringSplitOptions.RemoveEmptyEntries);
            FolderRelativePath = FolderNames.JoinFolderName(RelativePathSegments);
        }
        if (Input.IsFolder())
        {
            if (Include_DocumentFolder.IsEnabled())
            {
                var Frame = new Frame<DocumentFolderPacket>();
                Frame.Original.Id = Id;
                Frame.Original.Folder.RelativePath = FolderRelativePath;
                Frame.Original.Created.At = Created_At;
                Frame.Original.Created.By = PolymorphicIds.FromUser(Created_By);
                Frame.Original.Updated.At = Updated_At;
                Frame.Original.Updated.By = PolymorphicIds.FromUser(Updated_By);
                Frame.Source.Content = Sources_Frame_Content;
                var Output = Frame.Create();
                yield return Output;
            }
        }
        else if (Input.IsFile())
        {
            var FileName = Input.FileName.Coalesce();
            var FileExtension = Input.FileExtension.Coalesce();
            var Versions = new List<VersionJson>();
            // A failure while listing versions is captured rather than thrown, so the file packet
            // is still produced and carries the error through WithStatus.
            Exception? Exception = null;
            try
            {
                if (Include_DocumentFileVersion.IsEnabled())
                {
                    var VersionsEP = ApiClients.DefaultClient?.Versions(Input.ParentList_Id, Input.Id);
                    if (VersionsEP is not null)
                    {
                        Versions = await VersionsEP.ListAsync().ToListAsync().DefaultAwait();
                        // A current version is kept only if current versions are included, and a
                        // non-current one only if historical versions are included.
                        Versions = Versions.Where(x => (x.IsCurrentVersion && Include_DocumentFileVersion.Includes_Current()) || (!x.IsCurrentVersion && Include_DocumentFileVersion.Includes_Historical())).ToList();
                    }
                }
            }
            catch (Exception e)
            {
                Exception = e;
            }
            // The captured listing exception is yielded as its own output item, ahead of the file
            // frame.
            yield return Exception;
            if (Include_DocumentFile.IsEnabled())
            {
                var Frame = new Frame<DocumentFilePacket>();
                Frame.Original.Id = Id;
                Frame.Original.Folder.RelativePath = FolderRelativePath;
                Frame.Original.File.Name = FileName;
                Frame.Original.File.Extension = FileExtension;
                Frame.Original.Created.At = Created_At;
                Frame.Original.Created.By = PolymorphicIds.FromUser(Created_By);
                Frame.Original.Updated.At = Updated_At;
                Frame.Original.Updated.By = PolymorphicIds.FromUser(Updated_By);
                Frame.Source.Content = Sources_Frame_Content;
                var Output = Frame.Create().WithStatus(Exception);
                yield return Output;
            }
            // Cleared so that a version listing error does not become the status of each
            // downloaded version.
            Exception = null;
            var EP = ApiClients.DefaultClient?.Versions(Input.ParentList_Id, Input.Id);
            if (EP is not null)
            {
                // If versions are disabled or listing failed, Versions is still the empty list and
                // no downloads happen.
                foreach (var Version in Versions)
                {
                    // Token joins item id, version label and version id; it identifies the version
                    // packet and keys exception frames to the version table.
                    var Token = Frame.AggregateId(Id, Version.VersionLabel, $"{Version.VersionId}");
                    // The cache path is the list id, then the segments FolderizeId makes from the
                    // item id, then a file name. The file name joins item id, version label, a
                    // string-table text and the file extension.
                    var FromPath = Include_DocumentContent_CachePath.JoinPath([
                        Input.ParentList_Id,
                        .. DocumentContentPacket.FolderizeId(Input.Id),
                        Frame.AggregateId(Input.Id, Version.VersionLabel, $"{App.StringTable.GetText30()}{FileExtension}")]);
                    var Comparer = new DocumentFileComparer()
                    {
                        FullPath = FromPath,
                        Created_At = Version.Created,
                        Updated_At = Version.Modified
                    };
                    // The comparer gets the target path and the version's timestamps and runs the
                    // download through the delegate. Any failure comes back as a value, which
                    // becomes both exception frames and the packet status.
                    Exception = await Comparer.AcquireAsync(() => EP.DownloadAsync(Version)).DefaultAwait();
                    var ExceptionFrames = Frame.FromExceptions(Exception, Token, MigrationDbContextTables.DocumentFileVersionPacket);
                    foreach (var ExceptionFrame in ExceptionFrames)
                    {
                        yield return ExceptionFrame;
                    }
                    {
                        var Frame = new Frame<DocumentFileVersionPacket>();
                        Frame.Original.Id = Token;
                        Frame.Original.DisplayOrder = Version.VersionId;
                        Frame.Original.ReferenceCode = Version.VersionLabel.Coalesce();
                        Frame.Original.Content.FromPath = FromPath;
                        Frame.Original.DocumentFile.Id = Id;
                        Frame.Original.Created.At = Version.Created;
                        Frame.Original.Created.By = PolymorphicIds.FromUser($"{Version.Author?.LookupId}");
                        Frame.Original.Updated.At = Version.Modified;
                        Frame.Original.Updated.By = PolymorphicIds.FromUser($"{Version.Editor?.LookupId}");
                        Frame.Source.Content = Serialize(Version);
                        var Output = Frame.Create().WithStatus(Exception);
                        yield return Output;
                    }
                    // Reset per version so one failed download does not mark the next version.
                    Exception = null;
                }
            }
        }
    }
    /// <summary>
    /// Yields items level by level: all root folders first, then each discovered subfolder level in
    /// turn.
    /// </summary>
    protected override async IAsyncEnumerable<StreamItemJson> GetItemsAsync(CancellationToken Token)
    {
        var ApiClient = ApiClients.DefaultClient;
        if (ApiClient is null)
        {
            yield break;
        }
        var Authorization_Scope_Lists_Values = Authorization_Scope_Lists.TryGetValues();
        var AuthorizedLists = await ApiClient.Lists.ListAsync(Token).ToListAsync(Token).DefaultAwait();
        // Only lists present both in the API's result and in the configured scope survive, keyed
        // by id.
        var ValidIds = Authorization_Scope_Lists_Values.ToHashSet();
        var Lists = AuthorizedLists.Where(x => ValidIds.Contains(x.Id)).ToList();
        var AccessibleLists = Lists.ToDictionary(x => x.Id);
        var ListFieldDefinitions = await AccessibleLists.Values.Select(x => ApiClient.ListFieldDefinitions(x.Id).ListAsync(Token).Select(y => new { List = x, Definition = y })).MergeAsync(Proposed_Concurrency: () => AgentConcurrency.WebRequests).ToListAsync(Token).DefaultAwait();
        // Per list, field definitions are de-duplicated by Id, the first definition winning, and
        // then flattened into the field names passed to StreamItems.
        var ListFields = ListFieldDefinitions.GroupBy(x => x.List).ToDictionary(x => x.Key, x => x.GroupBy(y => y.Definition.Id.Coalesce()).ToDictionary(g => g.Key, g => g.First().Definition)).ToDictionary(x => x.Key, x => x.Value.Values.SelectMany(v => v.FieldNames()).ToList());
        var SelectedFolders = AccessibleLists.Values.Select(x => new
        {
            ListId = x.Id,
            RootFolderPath = x.RootFolder?.ServerRelativeUrl,
            Fields = ListFields[x],
        }).Select(x => ApiClient.StreamItems(x.ListId, x.RootFolderPath, x.Fields)).OrderBy(x => x.FolderPath).ToList();
        var Queries = new List<DocumentContentContext>();
        {
            foreach (var Query in SelectedFolders)
            {
                Queries.Add(new DocumentContentContext()
                {
                    Endpoint = Query
                });
            }
        }
        // Each pass queries every pending folder at once, with concurrency bounded by
        // AgentConcurrency.WebRequests, and takes results in arrival order. Subfolders found in a
        // pass form the next pass, and the loop ends when a pass finds none.
        while (Queries.Any())
        {
            var ChildQueries = new List<DocumentContentContext>();
            await foreach ((var Context, var Json) in Queries.ToAsyncEnumerable().Select(x => x.Endpoint.ListAsync(Token).Select(y => (x, y))).MergeAsync(Proposed_Concurrency: () => AgentConcurrency.WebRequests).DefaultAwait())
            {
                // Out-of-scope items are skipped before queuing, so their subfolders are never
                // read either.
                if (!Include_DocumentContent_ScopePath.Includes_Path(Json.Full_Path))
                {
                    continue;
                }
                yield return Json;
                if (Json.IsFolder() && Json.Full_Path is not null && Json.Id is not null)
                {
                    // Missing or unparsable counts count as 0. For example, Child_Items "3" with
                    // Child_Folders absent gives 3 > 0, so the folder is queued. Folders reporting
                    // 0 and 0 are not queried.
                    var Folder_Count_ChildItems = Json.Child_Items.Parse().AsLong().TryGetValue() ?? 0;
                    var Folder_Count_ChildFolders = Json.Child_Folders.Parse().AsLong().TryGetValue() ?? 0;
                    if ((Folder_Count_ChildItems + Folder_Count_ChildFolders) > 0)
                    {
                        // The context is copied with a new endpoint that keeps the list, client,
                        // Expand and Select but points at this folder's path.
                        ChildQueries.Add(Context with
                        {
                            Endpoint = new StreamItemEndpoint()
                            {
                                ListId = Context.Endpoint.ListId,
                                FolderPath = Json.Full_Path,
                                ApiClient = Context.Endpoint.ApiClient,
                                Expand = Context.Endpoint.Expand,
                                Select = Context.Endpoint.Select,
                            }
                        });
                    }
                }
            }
            // The next level is sorted by folder path before it is queried.
            Queries = ChildQueries.OrderBy(x => x.Endpoint.FolderPath).ToList();
        }
    }
}
