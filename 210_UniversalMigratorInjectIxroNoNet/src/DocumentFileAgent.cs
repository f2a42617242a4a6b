/*
 * Imports a local folder tree into a document repository through an API client, then optionally
 * marks or renames the source files. When a default client exists, InvokeInternalAsync can build a
 * case-insensitive lookup of category options, generates an ImportTree from the file-system
 * options and passes it to ImportAsync. ImportAsync walks the tree depth-first: child trees first,
 * then this level's folder jobs, then its file jobs, each grouped by folder relative path. Each
 * file job resolves or creates its target container, adds a document, uploads one official
 * version, sets created and updated timestamps, and runs the post-migration steps on the local
 * source file. The Validate overloads check authors and categories against the options flags and
 * log each problem they find.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using ConfiguredJsonSerializers = UniversalMigrator.Connectivity.NetDocuments.ConfiguredJsonSerializers;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Agents;

internal class DocumentFileAgent
    : AgentBase<DocumentFileAgentOptions, NoAgentArgs>
{
    /// <summary>
    /// Must be set at initialisation; only DefaultClient is read, and without it the agent does
    /// nothing.
    /// </summary>
    public required ApiClientInfoResults ApiClients { protected get; init; }

    protected override async IAsyncEnumerable<object> InvokeInternalAsync(
        [EnumeratorCancellation] CancellationToken Token)
    {
        // The iterator never yields a value; it only runs side effects and then completes, and
        // with no default client it completes immediately.
        if (ApiClients.DefaultClient is { } ApiClient)
        {
            // Create Lookups.
            AgentLogger.Information("Atributos de documentos no encontrados");
            // Stays empty unless a category attribute id is configured, so every category lookup
            // against it fails.
            var Categories = ImmutableDictionary<string, AttributeOptionJson>.Empty;
            if (Options.Category_ProfileAttributeId is { } CategoryAttributeId)
            {
                // The resolver is built fresh on each invocation for the configured repository and
                // supplies the option lists keyed by attribute id.
                var Resolver = await AttributeOptionResolver.CreateAsync(
                        ApiClient,
                        Options.RepositoryId)
                    .DefaultAwait();
                // TryGetValue may give null here; EmptyIfNull in the loops below turns that into
                // an empty pass instead of a failure.
                var Dictionary = Resolver.OptionsByAttributeId.TryGetValue(CategoryAttributeId);

                // Keys compare case-insensitively with the invariant culture, so descriptions that
                // differ only in letter case collapse into one entry.
                var MapByName = new Dictionary<string, AttributeOptionJson>(StringComparer.InvariantCultureIgnoreCase);

                // The first pass keys options by description, and a later duplicate description
                // replaces the earlier option.
                foreach (var Category in Dictionary.EmptyIfNull())
                {
                    MapByName[Category.Description] = Category;
                }

                // The second pass runs after the descriptions, so a code that equals some
                // description overwrites that entry. Each option gets two code keys: its non-blank
                // Parent and Key joined by two different join helpers. A blank Parent is dropped
                // before joining.
                foreach (var Category in Dictionary.EmptyIfNull())
                {
                    var Code1 = new[] { Category.Parent, Category.Key }.WhereIsNotBlank().JoinDot();
                    var Code2 = new[] { Category.Parent, Category.Key }.WhereIsNotBlank().JoinDash();

                    MapByName[Code1] = Category;
                    MapByName[Code2] = Category;
                }

                // The same comparer is passed again, because the immutable copy would otherwise
                // use ordinal, case-sensitive keys.
                Categories = MapByName.ToImmutableDictionary(StringComparer.InvariantCultureIgnoreCase);
            }

            // Generate a job tree.
            AgentLogger.Information("Generando inventario de trabajos");
            // Tree generation is synchronous and receives the token, so a cancelled run can return
            // a partial tree.
            var Jobs = new ImportTreeGenerator(
                    Options.FileSystemOptions,
                    AgentLogger)
                .GenerateTree(Token);

            AgentLogger.Information("Inventario creado, validando datos para migraci贸n");
            var Continue = true;

            // The run ends here without importing anything once the token signals stop.
            if (Token.ShouldStop() || !Continue)
            {
                yield break;
            }

            // Process the job tree.
            AgentLogger.Information("Migraci贸n de carpetas y archivos, inicio");
            // Importing finishes before the enumerator completes, so callers see completion only
            // after all jobs have been attempted.
            await ImportAsync(
                    ApiClient: ApiClient,
                    Jobs: Jobs,
                    Token: Token)
                .DefaultAwait();
        }
    }

    /// <summary>
    /// Validates that the required metadata attributes of all jobs in the tree are present.
    /// </summary>
    private bool Validate(
        ImportTree Jobs,
        ImmutableDictionary<string, AttributeOptionJson> Categories,
        bool BreakOnError,
        CancellationToken Token)
    {
        var Result = true;

        // Folder jobs, file jobs and child trees are checked in that order. BreakOnError only
        // leaves the current loop, so after a folder failure the file and child loops still run
        // and can log more errors.
        foreach (var Item in Jobs.FolderJobs.WithGracefulCancellation(Token))
        {
            if (!Validate(Item, Categories))
            {
                Result = false;

                if (BreakOnError)
                {
                    break;
                }
            }
        }

        foreach (var Item in Jobs.FileJobs.WithGracefulCancellation(Token))
        {
            if (!Validate(Item, Categories))
            {
                Result = false;

                if (BreakOnError)
                {
                    break;
                }
            }
        }

        foreach (var Child in Jobs.Children.WithGracefulCancellation(Token))
        {
            if (!Validate(Child, Categories, BreakOnError, Token))
            {
                Result = false;

                if (BreakOnError)
                {
                    break;
                }
            }
        }

        // A stop request forces false, so a tree that was only partly walked is never reported as
        // valid.
        if (Token.ShouldStop())
        {
            Result = false;
        }

        return Result;
    }

    /// <summary>
    /// Validates that the author and the document category of a file job are present and known.
    /// </summary>
    private bool Validate(
        Frame<DocumentFilePacket> Input,
        ImmutableDictionary<string, AttributeOptionJson> Categories)
    {
        // The author check runs first, and both category checks still run afterwards, so every
        // problem with one job is logged rather than only the first.
        var Result = Validate((Frame)Input);

        if (!Options.Category_Missing_Allow &&
            Input.Final.DocumentCategory.Id.IsBlank())
        {
            Result = false;
            AgentLogger.Error("No se puede computar el atributo DocumentCategory de: {ItemId}",
                Input.Id);
        }

        // With the empty lookup built when no category attribute is configured, every file fails
        // this check unless Category_Invalid_Allow is set.
        if (!Options.Category_Invalid_Allow &&
            !Categories.ContainsKey(Input.Final.DocumentCategory.Id))
        {
            Result = false;
            AgentLogger.Error("El atributo DocumentCategory {Category} no esta en la lista de valores: {ItemId}",
                Input.Final.DocumentCategory.Id,
                Input.Id);
        }

        return Result;
    }

    /// <summary>
    /// Validates that the author of a job is present.
    /// </summary>
    private bool Validate(
        Frame Input)
    {
        var Result = true;

        // The null-forgiving operator assumes every frame already has its final data; only the
        // creator's Id is checked.
        if (!Options.Author_Missing_Allow &&
            Input.Final_Get()!.Created.By.Id.IsBlank())
        {
            Result = false;
            AgentLogger.Error("No se puede computar el atributo By de: {ItemId}",
                Input.Id);
        }

        return Result;
    }

    /// <summary>
    /// Validates that the author of a folder job is present.
    /// </summary>
    private bool Validate(
        Frame<DocumentFolderPacket> Input,
        ImmutableDictionary<string, AttributeOptionJson> Categories)
    {
        // Folder jobs get only the author check.
        var Result = Validate((Frame)Input);
        return Result;
    }

    private async Task ImportAsync(
        ApiClient ApiClient,
        ImportTree Jobs,
        CancellationToken Token)
    {
        // Map & schedule child jobs
        foreach (var Child in Jobs.Children)
        {
            // Child trees are awaited one after another before this level's own jobs, so deeper
            // folders are handled first.
            await ImportAsync(
                    ApiClient: ApiClient,
                    Jobs: Child,
                    Token: Token)
                .DefaultAwait();
        }

        // Cancellation seen after the children returns before this level's folder and file jobs
        // begin.
        if (Token.ShouldStop())
            return;

        // Map & schedule metadata jobs
        var FolderJobs = Jobs.FolderJobs;

        if (Token.ShouldContinue() && FolderJobs.Count > 0)
        {
            // Folder jobs in the same relative path form one group. A concurrency of 1 makes the
            // groups run one at a time, and ProcessItemsAsync handles items within a group in
            // order.
            await FolderJobs
                .GroupBy(x => x.Final.Folder.RelativePath)
                .Select(x => x.ToList())
                .ToList()
                .WithGracefulCancellation(Token)
                .ToAsyncEnumerable()
                .ConvertAsync(
                    x => ProcessItemsAsync(
                        ApiClient: ApiClient,
                        Items: x,
                        Token: Token),
                    Concurrency: () => 1)
                .DefaultAwait();
        }

        // Map & schedule content jobs
        var FileJobs = Jobs.FileJobs;

        if (Token.ShouldContinue() && FileJobs.Count > 0)
        {
            // File jobs use the same folder grouping, but Upload_Concurrency is passed to
            // ConvertAsync, so groups for different folders may upload together while files within
            // one folder stay in sequence.
            await FileJobs
                .GroupBy(x => x.Final.Folder.RelativePath)
                .Select(x => x.ToList())
                .ToList()
                .WithGracefulCancellation(Token)
                .ToAsyncEnumerable()
                .ConvertAsync(
                    x => ProcessItemsAsync(
                        ApiClient: ApiClient,
                        Items: x,
                        Token: Token),
                    Concurrency: Options.Upload_Concurrency)
                .DefaultAwait();
        }
    }

    private async Task ProcessItemsAsync(
        ApiClient ApiClient,
        IEnumerable<Frame> Items,
        CancellationToken Token)
    {
        // Cancellation stops new items from being taken, but the item already running is not given
        // the token.
        foreach (var Item in Items.WithGracefulCancellation(Token))
        {
            await ProcessItemAsync(
                ApiClient: ApiClient,
                Item: Item)
                .DefaultAwait();
        }
    }

    private async Task ProcessItemAsync(
        ApiClient ApiClient,
        Frame Item)
    {
        // Every failure is logged and swallowed here, so one bad item does not stop the rest of
        // its group.
        try
        {
            // Dispatch is by frame type; frames of any other type pass through without work or
            // logging.
            if (Item is Frame<DocumentFilePacket> ContentItem)
            {
                await ProcessItemAsync(
                        ApiClient: ApiClient,
                        Item: ContentItem)
                    .DefaultAwait();
            }
            else if (Item is Frame<DocumentFolderPacket> MetadataItem)
            {
                await ProcessItemAsync(
                        ApiClient: ApiClient,
                        Item: MetadataItem)
                    .DefaultAwait();
            }
        }
        catch (Exception ex)
        {
            AgentLogger.Error(ex);
        }
    }

    private async Task<NevJson> ProcessItemAsync(
        ApiClient ApiClient,
        Frame<DocumentFolderPacket> Item)
    {
        AgentLogger.Information(
            "Creando carpeta {FolderPath}",
            Item.Final.Folder.RelativePath);

        // The parent container is looked up by its environment id, then the split folder path is
        // fetched or created beneath it, using the caching client.
        var ParentId = Item.Final.Parent.Id;
        var FolderPath = FolderNames.SplitFolderName(Item.Final.Folder);

        var Parent = await ApiClient.Caching.Containers_GetAsync(
                ParentEnvId: ParentId)
            .DefaultAwait();

        var Result = await ApiClient.Caching.Containers_GetOrAddAsync(new ContainerGetOrAddRequest
            {
                ParentEnvId = Parent.EnvId,
                Path = FolderPath.ToImmutableArray(),
            })
            .DefaultAwait();

        return Result;
    }

    private async Task<StandardAttributesJson?> ProcessItemAsync(
        ApiClient ApiClient,
        Frame<DocumentFilePacket> Item)
    {
        StandardAttributesJson? VersionResultStandardAttributes = null;

        var ParentId = Item.Final.Parent.Id;
        var FolderPath = FolderNames.SplitFolderName(Item.Final.Folder);

        // Create folder path
        NevJson Parent;
        string ParentNewId;
        {
            Parent = await ApiClient.Caching.Containers_GetAsync(
                    ParentEnvId: ParentId)
                .DefaultAwait();

            ParentNewId = Parent.EnvId;

            // An empty split path places the document straight into the parent container with no
            // folder lookup.
            if (FolderPath.Length > 0)
            {
                var Folder = await ApiClient.Caching.Containers_GetOrAddAsync(new ContainerGetOrAddRequest
                    {
                        ParentEnvId = Parent.EnvId,
                        Path = FolderPath.ToImmutableArray(),
                    })
                    .DefaultAwait();

                ParentNewId = Folder.EnvId;
            }
        }

        Frame<DocumentFileVersionPacket> VersionData;

        AgentLogger.Information(
            "Migrando documento {FileName}",
            Item.Final.PathFileNameAndExtension());

        // Upload file version
        EntityResponseJson VersionResultDocument;
        string VersionDataFromPath;
        {
            // Profile attributes are copied from the parent container's custom attributes. Each
            // value is coalesced and blanks are dropped, and ToImmutableDictionary throws if two
            // attributes share an Id.
            var Profile = new DocumentAddRequest
            {
                ParentEnvId = ParentNewId,
                File_Name = Item.Final.File.Name,
                File_Extension = Item.Final.File.Extension,
                ProfileAttributes = Parent.CustomAttributes.Values
                    .Select(x => new
                    {
                        X = x,
                        X_Id = x.Id,
                    })
                    .Select(x => new
                    {
                        x.X,
                        Value = x.X.Value.Coalesce(),
                    })
                    .Where(x => x.Value.IsNotBlank())
                    .Select(x => (Id: x.X.Id, Value: x.Value))
                    .ToImmutableDictionary(
                        x => x.Id,
                        x => x.Value),
            };

            // The document record is created first; its EnvId is what the version upload below
            // targets.
            VersionResultDocument = await ApiClient.Document.AddAsync(Profile).DefaultAwait();

            {
                // The local function opens the content stream only when the client calls it, and
                // it reads VersionData at that moment rather than when the request is built.
                Stream AcquireContent()
                {
                    return VersionData.Final.Content.GetStream();
                }

                VersionData = new Frame<DocumentFileVersionPacket>();
                VersionDataFromPath = VersionData.Final.Content.FromPath;

                var UploadVersionRequest = new DocumentVersionAddRequest
                {
                    EnvId = VersionResultDocument.StandardAttributes.EnvId,
                    AcquireContent = AcquireContent,
                    Official = true,
                };

                // The version is uploaded as official; its standard attributes become the method's
                // result and feed the timestamp update and post steps.
                VersionResultStandardAttributes = await ApiClient.DocumentVersion.AddAsync(UploadVersionRequest).DefaultAwait();
            }
        }

        // Set document version attributes.
        var CreatedAt = VersionData.Final.Created_At_Computed() ?? DateTimeOffset.UtcNow;
        // Missing computed timestamps fall back to the current UTC time, so Created_At and
        // Updated_At are always set.
        var UpdatedAt = VersionData.Final.Updated_At_Computed() ?? DateTimeOffset.UtcNow;

        // A failed attribute update is only logged; the document and version already exist, and
        // the post-migration steps still run.
        try
        {
            var ItemUpdate = new ContainerItemSetAttributesRequest
            {
                EnvId = VersionResultStandardAttributes.EnvId,
                Version = VersionResultStandardAttributes.LatestVersionNumber,
                Created_At = CreatedAt,
                Updated_At = UpdatedAt,
            };

            await ApiClient.ContainerItem.SetAttributesAsync(ItemUpdate).DefaultAwait();
        }
        catch (Exception e)
        {
            AgentLogger.Error(e);
        }

        // Post-migration work needs a local source path, so content without one skips it.
        if (VersionDataFromPath.IsNotBlank())
        {
            await ProcessItemPostAsync(
                    ApiClient: ApiClient,
                    Item: Item,
                    Document: VersionResultDocument,
                    Version: VersionResultStandardAttributes,
                    VersionFileName: VersionDataFromPath)
                .DefaultAwait();
        }

        return VersionResultStandardAttributes;
    }

    private Task ProcessItemPostAsync(
        ApiClient ApiClient,
        Frame<DocumentFilePacket> Item,
        EntityResponseJson Document,
        StandardAttributesJson Version,
        String VersionFileName)
    {
        // The version's Id is what gets written into the data stream and appended to the renamed
        // file.
        var DocId = Version.Id;

        // Write alternate data streams.
        try
        {
            // The stream writes happen before the rename, so they attach to the file at its
            // original path; each write also swallows its own errors.
            if (Options.PostMigration_SetFileInfo_AlternateDataStreams)
            {
                var ContentJson = ConfiguredJsonSerializers.Default.Serialize(Document);
                var VersionJson = ConfiguredJsonSerializers.Default.Serialize(Version);

                WriteAlternateDataStream(VersionFileName, StreamNames.DocumentId, DocId);
                WriteAlternateDataStream(VersionFileName, StreamNames.DocumentJson, ContentJson);
                WriteAlternateDataStream(VersionFileName, StreamNames.DocumentVersionJson, VersionJson);
            }
        }
        catch (Exception e)
        {
            e.Ignore();
        }

        // Set local file attributes.
        try
        {
            if (Options.PostMigration_SetAttribute_Archived ||
                Options.PostMigration_SetAttribute_ReadOnly ||
                Options.PostMigration_SetAttribute_Hidden)
            {
                // Flags are only added with bitwise OR and none are cleared. For example, an
                // existing ReadOnly file with only Hidden enabled ends up ReadOnly plus Hidden.
                FileAttributes Existing = File.GetAttributes(VersionFileName);
                FileAttributes Updated = Existing;

                if (Options.PostMigration_SetAttribute_Archived)
                {
                    Updated = Updated | FileAttributes.Archive;
                }

                if (Options.PostMigration_SetAttribute_ReadOnly)
                {
                    Updated = Updated | FileAttributes.ReadOnly;
                }

                if (Options.PostMigration_SetAttribute_Hidden)
                {
                    Updated = Updated | FileAttributes.Hidden;
                }

                File.SetAttributes(VersionFileName, Updated);
            }
        }
        catch (Exception e)
        {
            AgentLogger.Error(e);
        }

        // Rename local file.
        try
        {
            // The new name comes from WithName, combining the current name with DocId. A failed
            // move is logged, and the file keeps its old name.
            if (Options.PostMigration_SetFileInfo_Rename)
            {
                var SourceName = VersionFileName;
                var FileName = VersionFileName
                    .Parse()
                    .AsPath()
                    .WithName(x => new[] { x, DocId }.JoinSeparator(1))
                    .ContentPath;

                // Move to new name.
                File.Move(SourceName, FileName);
            }
        }
        catch (Exception e)
        {
            AgentLogger.Error(e);
        }

        // All the work above runs synchronously, so a completed task is returned.
        return Task.CompletedTask;
    }

    private static void WriteAlternateDataStream(
        String PathToCreate,
        String StreamName,
        String Content)
    {
        try
        {
            // A path, a colon and a stream name address a named alternate data stream on NTFS; on
            // file systems without them the write fails and is ignored.
            File.WriteAllText(PathToCreate + ":" + StreamName, Content);
        }
        catch (Exception e)
        {
            e.Ignore();
        }
    }
}
