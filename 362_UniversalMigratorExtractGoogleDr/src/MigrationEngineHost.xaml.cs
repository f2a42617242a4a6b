/*
 * Hosts a WPF wizard page for extracting from Google Drive. It authenticates, lets the user browse
 * a lazily loaded tree of organization drives, personal drives, shares and folders, and turns
 * double-clicked nodes into content-scope selections. Expanding an unloaded folder node reaches
 * GraphNode_GetChildrenAsync through the callbacks built by GetEvents. That method builds engine
 * options with CreateLister, runs the engine through GetResultAsync, and turns the returned drives
 * or entries, sorted by name, into child nodes. GraphNodes_Reset rebuilds the root nodes at
 * construction and again after authentication. Verification and execution hand the shared Logger
 * and DataModel to base-class helpers.
 */
using Framework;
using System.Collections.Immutable;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows;
using Telerik.Windows.Controls;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Google;
using UniversalMigrator.Engine;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.GoogleDrive.Wpf;

/// <summary>
/// Interaction logic for MigrationEngineHost.xaml
/// </summary>
public partial class MigrationEngineHost : MigrationEngineHostBase, IDataModelGet<MigrationEngineModel>
{
    /// <summary>
    /// Expression-bodied, so the model is looked up through IDataModelExtensions on every access
    /// rather than cached in a field.
    /// </summary>
    public MigrationEngineModel DataModel => IDataModelExtensions.DataModel<MigrationEngineModel>(this);

    /// <summary>
    /// Combines the wizard's logger with one created for this type, so messages reach both sinks.
    /// </summary>
    protected ILogger Logger { get; }

    #region Constructor

    public MigrationEngineHost(
        LogProvider LogProvider,
        LicenseEngine LicenseEngine)
    {
        InitializeComponent();

        // Stored on the model so StartBrowserAuthentication can copy it into the options it
        // builds.
        DataModel.License_Engine = LicenseEngine;

        {
            // LogProvider may be null, in which case the second entry is null; both entries are
            // still handed to the aggregator.
            var LoggerContainer = new List<ILogger?>
            {
                Wizard.Logger,
                LogProvider?.CreateLogger(GetType())
            };
            Logger = LoggerContainer.Aggregate().Build();
        }

        // Roots are created before any sign-in, so the explorer is populated from the start.
        GraphNodes_Reset();
    }

    #endregion

    #region Verifying

    /// <summary>
    /// Project verification consists of creating the project database for the current model.
    /// </summary>
    protected override Task<bool> VerifyProjectHandlerAsync(
        UniversalWizard2EventArgs args) =>
        CreateProjectDatabaseAsync(
            args: args,
            Logger: Logger,
            DM: DataModel);

    /// <summary>
    /// Target verification checks the API clients held in the model's authorization state.
    /// </summary>
    protected override Task<bool> VerifyTargetHandlerAsync(
        UniversalWizard2EventArgs args) =>
        VerifyTargetApiClientsAsync(
            args: args,
            Logger: Logger,
            DataModel: DataModel,
            Auth: DataModel.Authorization);
    #endregion

    #region ExecuteHandlerAsync

    /// <summary>
    /// Options are taken from the model at execution time, so edits made on earlier pages are
    /// included.
    /// </summary>
    protected override Task<bool> ExecuteHandlerAsync(
        UniversalWizard2EventArgs args) =>
        base.ExecuteHandlerAsync(
            args: args,
            Logger: Logger,
            Options: DataModel.ToOptions());

    #endregion

    #region Authentication

    /// <summary>
    /// Command handler for browser sign-in. Both the authorization shard and the browser flow are
    /// enabled, with the URL invoker supplied by the authorization model. Being async void, any
    /// exception surfaces on the dispatcher rather than to a caller.
    /// </summary>
    private async void StartBrowserAuthentication(
        object sender,
        ExecutedRoutedEventArgs e)
    {
        var Options = new MigrationEngineOptions
        {
            License_Engine = DataModel.License_Engine,

            Authorization_Shard = new()
            {
                Enabled = true,
                Value = DataModel.Authorization.Shard
            },

            Authorization_Browser = new()
            {
                Enabled = true,
                UrlInvoker = DataModel.Authorization.GetUrlInvoker_Browser()
            }
        };

        await StartAuthenticationAsync(
            sender: sender,
            e: e,
            Options: Options).
            ContinueOnThisThread();
    }

    private async void StartServiceTokenAuthentication(
        object sender,
        ExecutedRoutedEventArgs e)
    {
    }

    private async void StartServiceTokenCsvAuthentication(
        object sender,
        ExecutedRoutedEventArgs e)
    {
    }

    /// <summary>
    /// Supplies this page's logger, model, authorization state and wizard to the base
    /// authentication routine.
    /// </summary>
    private async Task StartAuthenticationAsync(
        object sender,
        RoutedEventArgs e,
        MigrationEngineOptions Options)
    {
        await base.StartAuthenticationAsync(
            sender: sender,
            e: e,
            Logger: Logger,
            Options: Options,
            DataModel: DataModel,
            Authorization: DataModel.Authorization,
            Wizard: Wizard).
            DefaultAwait();
    }

    /// <summary>
    /// After the base handling, it switches to the UI thread, brings the window forward and
    /// rebuilds the tree so browsing starts fresh with the new credentials.
    /// </summary>
    protected override async Task AfterAuthenticationAsync<TApiClient>(
        object sender,
        RoutedEventArgs e,
        ILogger Logger,
        MigrationEngineOptionsBase Options,
        MigrationDataModel DataModel,
        AuthenticationDataModel<TApiClient> Authorization,
        ImmutableArray<object?> Values)
    {
        await base.AfterAuthenticationAsync(
            sender: sender,
            e: e,
            Logger: Logger,
            Options: Options,
            DataModel: DataModel,
            Authorization: Authorization,
            Values: Values).
            ContinueOnThisThread();

        await Dispatcher.InvokeAsync(delegate
        {
            this.ActivateAndBringToFront();

            GraphNodes_Reset();
        }).
        Task.
        DefaultAwait();
    }

    /// <summary>
    /// Marks the event handled and cancels the wizard's current task; when no task is running,
    /// nothing happens.
    /// </summary>
    protected void StopAuthenticating(
        object sender,
        RoutedEventArgs e)
    {
        e.Handled = true;

        Wizard.
            CurrentTaskController?.
            Cancel();
    }

    /// <summary>
    /// Both cache paths are passed with the null-forgiving operator, so they must be set on the
    /// model before this command runs.
    /// </summary>
    private void OpenFilterCsv(
        object sender,
        ExecutedRoutedEventArgs e) =>
        this.OpenFilterCsv(
            sender: sender,
            e: e,
            Filter_Ids_FromCsv_CachePath: DataModel.Filter_Ids_FromCsv_CachePath!,
            Filter_Ids_FromCsv_CachePath_Path: DataModel.Filter_Ids_FromCsv_CachePath_Path!);

    #endregion

    /// <summary>
    /// Entry point that picks the bucket size as the largest power of ten not above the item count.
    /// Example: 2,345 items gives Log10 of about 3.37, truncated to 3, so Step is 1000.
    /// </summary>
    private void AddManyChildren<TChild>(
        IList<GraphNodeBase> Target,
        GraphNodeBase LogicalParent,
        ImmutableArray<TChild> Sites,
        Func<AddManyChildrenArgs<TChild>, GraphNodeBase> Creator)
    {
        var Start = 0;
        var Max = Sites.Length;
        var Step = (int)Math.Pow(10, (int)Math.Log10(Max - Start));

        AddManyChildren(
            Target: Target,
            LogicalParent: LogicalParent,
            Sites: Sites,
            Creator: Creator,
            UiParent: LogicalParent,
            Start: Start,
            Max: Max,
            Step: Step);
    }

    /// <summary>
    /// Recursive grouping. When Step is 100 or more, items are split into CountGraphNode buckets of
    /// Step items, and each bucket's contents are built with Step/10. Tracing 2,345 items: buckets
    /// 1–1000, 1001–2000 and 2001–2345. The last one splits into 2001–2100 through 2301–2345, and
    /// each of those lists its items directly.
    /// </summary>
    private void AddManyChildren<TChild>(
        IList<GraphNodeBase> Target,
        GraphNodeBase LogicalParent,
        ImmutableArray<TChild> Sites,
        Func<AddManyChildrenArgs<TChild>, GraphNodeBase> Creator,
        GraphNodeBase UiParent,
        int Start,
        int Max,
        int Step)
    {
        // Any step below 100 means a flat listing, so the deepest buckets hold at most 100 items
        // and fewer than 100 items are never grouped.
        if (Step < 100)
        {
            Step = 1;
        }

        if (Step == 1)
        {
            for (var i = Start; i < Max; i += Step)
            {
                var Value = Sites[i];
                var args = new AddManyChildrenArgs<TChild>()
                {
                    Value = Value,
                    LogicalParent = LogicalParent,
                    UiParent = UiParent
                };

                // The creator gets both parents: the logical owner of the item and the bucket node
                // it is shown under in the tree.
                var Child = Creator.Invoke(args);
                Target.Add(Child);
            }

            return;
        }
        else
        {
            for (var i = Start; i < Max; i += Step)
            {
                var i2 = i;
                // Clamps the last bucket to the item count; Min is i2 + 1 because buckets are
                // labelled 1-based while indexes are 0-based.
                var Max2 = Math.Min(i + Step, Max);
                var ChildStep = Step / 10;

                var Child = new CountGraphNode()
                {
                    Min = i2 + 1,
                    Max = Max2
                };

                List<GraphNodeBase> Bucket = new();

                AddManyChildren(
                    Target: Bucket,
                    LogicalParent: LogicalParent,
                    Sites: Sites,
                    Creator: Creator,
                    UiParent: Child,
                    Start: i2,
                    Max: Max2,
                    Step: ChildStep);

                // The bucket's children are kept as LazyChildren and only handed to the tree when
                // GraphNode_GetChildrenAsync is asked for this counter's children.
                Child.LazyChildren = ImmutableCollectionsMarshal.AsImmutableArray(
                    Bucket.ToArray());

                Target.Add(Child);
            }

            return;
        }
    }

    /// <summary>
    /// Each call builds a new set of callbacks bound to this page's property-change and
    /// child-loading handlers.
    /// </summary>
    protected GraphNodeEvents GetEvents()
    {
        return new GraphNodeEvents()
        {
            GraphNode_PropertyChanged = new(GraphNode_PropertyChanged),

            GraphNode_GetChildrenAsync = new(GraphNode_GetChildrenAsync)
        };
    }

    private async void GraphNode_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Loads children only the first time an unloaded folder is expanded; collapsing and
        // re-expanding a loaded node does nothing here.
        if (sender is GraphFolder Node &&
            e.PropertyName.AsText().Equals("IsExpanded") &&
            Node.IsExpanded &&
            !Node.IsLoaded)
        {
            await GraphNode_ExpandAsync(
                sender: Node).
                ContinueOnThisThread();
        }
    }

    private Task GraphNode_ExpandAsync(GraphFolder sender)
    {
        var Events = GetEvents();

        return sender.ExpandAsync(Events);
    }

    /// <summary>
    /// Uses independent if checks rather than else-if, so every check the node's type matches
    /// appends its children to the same list, in the order of the checks.
    /// </summary>
    private async Task<List<GraphNodeBase>> GraphNode_GetChildrenAsync(GraphFolder sender)
    {
        var ret = new List<GraphNodeBase>();

        if (sender is CountGraphNode Counter)
        {
            ret.Add(Counter.LazyChildren);
        }

        if (sender is MyOrganizationGraphNode MyOrganization)
        {
            ret.Add(GraphNodes.CreateOrganizationDriveLister(MyOrganization));
        }

        if (sender is MyUserGraphNode MyUser)
        {
            ret.Add(GraphNodes.CreateMyDriveLister(MyUser));
            ret.Add(CustomGraphNodes.CreateShares(MyUser));
        }

        if (sender is DriveGraphNode Parent)
        {
            {
                // For a shared drive, this lists the folders at the drive's root, using the
                // drive's id and the root entry id.
                var Result = await GetResultAsync<Return_Folders_FromFolderId_Results>(
                    ModifyOptions: x =>
                    {
                        return x with
                        {
                            Return_Folders_FromFolderId = new()
                            {
                                Include = true
                            },

                            Return_Folders_FromFolderId_Filter = new()
                            {
                                Enabled = true,
                                Value = new()
                                {
                                    DriveId = Parent.Value?.Id,
                                    FolderId = DriveEntryIds.Root
                                }
                            }
                        };
                    }).
                    DefaultAwait();

                // An error reported by the engine is rethrown, so the expansion fails instead of
                // showing a partial list.
                ThrowIfError(Result?.Error);

                foreach (var Child in GetValues(Result?.Success))
                {
                    ret.Add(CustomGraphNodes.CreateFolder(
                        Parent: Parent,
                        Value: Child,
                        Drive: Parent.Value));
                }
            }
        }

        if (sender is MyDriveGraphNode MyDrive)
        {
            {
                // The personal drive is addressed with a null drive id plus the root folder id.
                var Result = await GetResultAsync<Return_Folders_FromFolderId_Results>(
                    ModifyOptions: x =>
                    {
                        return x with
                        {
                            Return_Folders_FromFolderId = new()
                            {
                                Include = true
                            },

                            Return_Folders_FromFolderId_Filter = new()
                            {
                                Enabled = true,
                                Value = new()
                                {
                                    DriveId = null,
                                    FolderId = DriveEntryIds.Root
                                }
                            }
                        };
                    }).
                    DefaultAwait();

                ThrowIfError(Result?.Error);

                foreach (var Child in GetValues(Result?.Success))
                {
                    ret.Add(CustomGraphNodes.CreateFolder(
                        Parent: MyDrive,
                        Value: Child,
                        Drive: null));
                }
            }
        }

        // Folder children are created with the same drive as their parent, so deeper levels keep
        // the drive context (null for the personal drive).
        if (sender is FolderGraphNode Folder)
        {
            var Result = await GetResultAsync<Return_Folders_FromFolderId_Results>(
                ModifyOptions: x =>
                {
                    return x with
                    {
                        Return_Folders_FromFolderId = new()
                        {
                            Include = true
                        },

                        Return_Folders_FromFolderId_Filter = new()
                        {
                            Enabled = true,
                            Value = new()
                            {
                                DriveId = Folder.Drive?.Id,
                                FolderId = Folder.Value.Id
                            }
                        }
                    };
                }).
                DefaultAwait();

            ThrowIfError(Result?.Error);

            foreach (var Item in GetValues(Result?.Success))
            {
                ret.Add(CustomGraphNodes.CreateFolder(
                    Parent: Folder,
                    Value: Item,
                    Drive: Folder.Drive));
            }
        }

        if (sender is OrganizationDrivesGraphNode Parent2)
        {
            // Lists every drive of the organization; no filter is applied.
            var Result = await GetResultAsync<Return_Drives_FromOrganization_Results>(
                ModifyOptions: x =>
                {
                    return x with
                    {
                        Return_Drives_FromOrganization = new()
                        {
                            Include = true
                        }
                    };
                }).
                DefaultAwait();

            ThrowIfError(Result?.Error);

            foreach (var Item in GetValues(Result?.Success))
            {
                ret.Add(CustomGraphNodes.CreateDrive(
                    Parent: Parent2,
                    Value: Item));
            }
        }

        if (sender is MyDrivesGraphNode Parent3)
        {
            var Result = await GetResultAsync<Return_Drives_FromMe_Results>(
                ModifyOptions: x =>
                {
                    return x with
                    {
                        Return_Drives_FromMe = new()
                        {
                            Include = true
                        }
                    };
                }).
                DefaultAwait();

            ThrowIfError(Result?.Error);

            // The personal drive node is added first, ahead of the name-sorted drives returned by
            // the engine.
            ret.Add(CustomGraphNodes.CreateMyDrive(Parent3));

            foreach (var Item in GetValues(Result?.Success))
            {
                ret.Add(CustomGraphNodes.CreateDrive(
                    Parent: Parent3,
                    Value: Item));
            }
        }
        return ret;
    }

    /// <summary>
    /// On double-click, it maps the node to a content-include rule plus a readable path and adds
    /// both to the selected scopes. Node types not listed yield a null rule and are ignored.
    /// </summary>
    private void Explorer_ItemDoubleClick(object sender, RadRoutedEventArgs e)
    {
        if (e.
            OriginalSource is RadTreeViewItem Connectivity &&
            Connectivity.DataContext is GraphNodeBase Node)
        {
            var (LogicalPath, Include) = Node switch
            {
                OrganizationDrivesGraphNode x => ("My Organization > All Drives", new Include_Content_FromMyDrives()),
                MyDrivesGraphNode x => ("Me > All Drives", new Include_Content_FromMyDrives()),
                MyDriveGraphNode x => ("Me > My Personal Drive", new Include_Content_FromMyDrive()),
                SharesGraphNode x => ("Me > Files & Folders Shared with Me", new Include_Content_FromShares()),
                FolderGraphNode x => ((string?)null, new Include_Content_FromFolderId
                {
                    Drive_Id = x.Drive?.Id,
                    Folder_Id = x.Value.Id
                }),
                DriveGraphNode x => ((string?)null, new Include_Content_FromDriveId
                {
                    Drive_Id = x.Value.Id
                }),
                _ => ((string?)null, (Include_Content?)null)
            };

            if (Include != null)
            {
                // Folders and drives have no fixed label, so the path is built by walking the
                // Parent chain. Example: a folder "Reports" in drive "Finance" under the
                // organization root becomes "My Organization > Finance > Reports".
                if (LogicalPath.IsBlank())
                {
                    LinkedList<string> LogicalPathPieces = new();

                    for (GraphNodeBase? i = Node; i != null; i = i.Parent)
                    {
                        string LogicalPathPiece = i switch
                        {
                            MyOrganizationGraphNode x => "My Organization",
                            MyUserGraphNode x => "Me",
                            MyDriveGraphNode x => "My Personal Drive",
                            DriveGraphNode x => x.Value.Name,
                            FolderGraphNode x => x.Value.Name,
                            _ => ""
                        };

                        // AddFirst is used because the walk runs from the node up to the root, so
                        // the root must end up first.
                        LogicalPathPieces.AddFirst(LogicalPathPiece);
                    }

                    LogicalPath = LogicalPathPieces.
                        WhereIsNotBlank().
                        Join(
                            Separator: " > ",
                            Depth: 1);
                }

                // Appended without checking for an existing entry, so double-clicking the same
                // node twice adds it twice.
                DataModel.
                    Authorization_Scope_Drives_Selected!.
                    Add(new()
                    {
                        Header = LogicalPath,
                        Value = Include
                    });
            }
        }
    }

    /// <summary>
    /// Clears the existing roots, then initializes each new root with fresh callbacks before adding
    /// it, so expansion works on the new nodes.
    /// </summary>
    private void GraphNodes_Reset()
    {
        DataModel.RootGraphNodeContainer.Clear();

        var Events = GetEvents();

        foreach (var Root in CustomGraphNodes.CreateRoots())
        {
            Root.Initialize(Events);

            DataModel.RootGraphNodeContainer.Add(Root);
        }
    }

    /// <summary>
    /// A null input becomes empty, and items are ordered by upper-cased name so the sort ignores
    /// case.
    /// </summary>
    private static ImmutableArray<DriveJson> GetValues(
        IEnumerable<DriveJson>? Input) => Input.
        EmptyIfNull().
        OrderBy(x => x.Name.Coalesce().ToUpperInvariant()).
        ToImmutableArray();

    private static ImmutableArray<DriveEntryJson> GetValues(
        IEnumerable<DriveEntryJson>? Input) => Input.
        EmptyIfNull().
        OrderBy(x => x.Name.Coalesce().ToUpperInvariant()).
        ToImmutableArray();

    #region Fetch

    /// <summary>
    /// Rethrows an exception that the engine reported inside its result object.
    /// </summary>
    private void ThrowIfError(Exception? ex)
    {
        if (ex != null)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Runs the engine with a one-off option set and returns the first result of type T, or default
    /// when none is produced.
    /// </summary>
    private async Task<T?> GetResultAsync<T>(
        Func<MigrationEngineOptions, MigrationEngineOptions> ModifyOptions)
    {
        var Values = await MigrationEngineHost.InvokeAsync(
            Input: CreateLister(ModifyOptions)).
            DefaultAwait();

        return Values.
            OfType<T>().
            FirstOrDefault();
    }

    private MigrationEngineOptions CreateLister(
        Func<MigrationEngineOptions, MigrationEngineOptions> ModifyOptions)
    {
        // The base options carry only the current API clients; each caller uses a with-expression
        // to switch on exactly one listing operation and its filter.
        var Options = new MigrationEngineOptions
        {
            Authorization_ApiClients = new()
            {
                Enabled = true,
                Value = DataModel.Authorization.Authorization_ApiClients.ToImmutableArray()
            }
        };

        Options = ModifyOptions.Invoke(Options);

        return Options;
    }
    #endregion

    /// <summary>
    /// Bundles what the AddManyChildren creator needs to build one child node.
    /// </summary>
    private record AddManyChildrenArgs<TChild> : DisplayRecord
    {
        public required GraphNodeBase LogicalParent { get; init; }

        public required GraphNodeBase UiParent { get; init; }

        public required TChild Value { get; init; }
    }
}
