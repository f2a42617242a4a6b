/*
 * Hosts the DocuWare extraction wizard in WPF. It sends the wizard's project, target and execute
 * steps to base-class helpers and runs browser authentication. It also keeps a tree of graph nodes
 * that the user browses to choose drives for the migration scope. Once authentication succeeds,
 * the root nodes are rebuilt. Expanding a folder loads its children on demand, and for the drives
 * node this runs the engine with options built from the authorized API clients. Double-clicking a
 * node adds a drive selection, with a readable header, to the data model.
 */
namespace UniversalMigrator.Extract.DocuWare.Wpf;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Data;
using System.Collections.Immutable;
using System.Linq;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DocuWare;
using Framework;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.DocuWare.Agents;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;
using Telerik.Windows.Controls;
using Telerik.Windows;

public partial class MigrationEngineHost : MigrationEngineHostBase, IDataModelGet<MigrationEngineModel>
{
    /// <summary>
    /// Hides the base property so callers get the typed model, resolved through the extension
    /// method on each access.
    /// </summary>
    public new MigrationEngineModel DataModel
    {
        get { return IDataModelExtensions.DataModel<MigrationEngineModel>(this); }
    }

    /// <summary>
    /// Hides the base logger; it is set once in the constructor and passed to every base helper
    /// below.
    /// </summary>
    protected new Framework.ILogger Logger { get; }

    public MigrationEngineHost(Framework.LogProvider LogProvider, LicenseEngine LicenseEngine)
    {
        // Runs first so the XAML-defined content exists before the constructor reads DataModel and
        // Wizard.
        InitializeComponent();

        DataModel.License_Engine = LicenseEngine;
        
        // The provider may be null, so this logger may be null too; it is combined with the
        // wizard's logger into one.
        var InternalLogger = LogProvider?.CreateLogger(GetType());

        this.Logger =
            new[]
            {
                Wizard.Logger,
                InternalLogger
            }
            .Aggregate()
            .Build();
    }

    protected override Task<bool> VerifyProjectHandlerAsync(UniversalWizard2EventArgs args) => CreateProjectDatabaseAsync(args, Logger, DataModel);

    protected override Task<bool> VerifyTargetHandlerAsync(UniversalWizard2EventArgs args) => VerifyTargetApiClientsAsync(args, Logger, DataModel, DataModel.Authorization);

    protected override Task<bool> ExecuteHandlerAsync(UniversalWizard2EventArgs args) => ExecuteHandlerAsync(args, Logger, DataModel.ToOptions());
    
    /// <summary>
    /// Builds options that enable shard, browser URL and API client application authorization from
    /// the current Authorization state, then hands them to the shared authentication path.
    /// </summary>
    private async void StartBrowserAuthentication(object sender, ExecutedRoutedEventArgs e)
    {
        await StartAuthenticationAsync(
            sender,
            e,
            new MigrationEngineOptions()
            {
                License_Engine = DataModel.License_Engine,
                Authorization_Shard = new Authorization_Shard<Shard>()
                {
                    Enabled = true,
                    Value = DataModel.Authorization.Shard,
                },
                Authorization_Browser = new Authorization_Browser()
                {
                    Enabled = true,
                    UrlInvoker = DataModel.Authorization.GetUrlInvoker_Browser(),
                },
                Authorization_Browser_Application = new Authorization_Browser_Application<ApiClientApplication>()
                {
                    Enabled = true,
                    Value = DataModel.Authorization.GetApiClientApplication(),
                },
            })
        .ContinueOnThisThread();
    }

    private async Task StartAuthenticationAsync(object sender, RoutedEventArgs e, MigrationEngineOptions Options)
    {
        await base.StartAuthenticationAsync<ApiClient>(
            sender,
            e,
            Logger,
            Options,
            DataModel,
            DataModel.Authorization,
            Wizard)
        .DefaultAwait();
    }

    /// <summary>
    /// Lets the base finish its work first, then brings the window forward and rebuilds the root
    /// nodes, so the tree reflects the newly authorized clients.
    /// </summary>
    protected override async Task AfterAuthenticationAsync<TApiClient>(
        object sender,
        RoutedEventArgs e,
        Framework.ILogger Logger,
        MigrationEngineOptionsBase Options,
        MigrationDataModel DataModel,
        AuthenticationDataModel<TApiClient> Authorization,
        ImmutableArray<object> Values)
    {
        await base.AfterAuthenticationAsync(
            sender,
            e,
            Logger,
            Options,
            DataModel,
            Authorization,
            Values)
        .ContinueOnThisThread();

        // The window and tree changes are pushed through the Dispatcher so they run on the UI
        // thread.
        await Dispatcher.InvokeAsync(() =>
        {
            this.ActivateAndBringToFront();

            GraphNodes_Root_Reset();
        })
        .Task
        .DefaultAwait();
    }

    protected void StopAuthenticating(object sender, RoutedEventArgs e)
    {
        // Marks the event handled, then cancels the wizard's running task, if there is one.
        e.Handled = true;

        Wizard.CurrentTaskController?.Cancel();
    }

    /// <summary>
    /// Returns a new pairing of the child loader and the property-change handler; roots and
    /// expanded folders both receive one.
    /// </summary>
    protected GraphNodeEvents GetEvents() => new()
    {
        GraphNode_GetChildrenAsync = GraphNode_GetChildrenAsync,
        GraphNode_PropertyChanged = GraphNode_PropertyChanged,
    };

    private async void GraphNode_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Loads only when IsExpanded is true and the folder has not been loaded yet, so collapsing
        // and expanding again does not reload it.
        if (sender is GraphFolder x && e.PropertyName.AsText().Equals(nameof(GraphFolder.IsExpanded)) && x.IsExpanded && !x.IsLoaded)
        {
            await GraphNode_ExpandAsync(x).ContinueOnThisThread();
        }
    }

    private Task GraphNode_ExpandAsync(GraphFolder sender)
    {
        var Events = GetEvents();

        return sender.ExpandAsync(Events);
    }

    /// <summary>
    /// Picks children by node type: the organization node gets one drive-lister folder, and the
    /// drives node queries the engine. Any other folder gets an empty list.
    /// </summary>
    private async Task<List<GraphNodeBase>> GraphNode_GetChildrenAsync(GraphFolder sender)
    {
        var ret = new List<GraphNodeBase>();

        if (sender is MyOrganizationGraphNode x)
        {
            ret.Add(CustomGraphNodes.CreateDriveGraphFolderLister(x));
        }

        if (sender is DrivesGraphNode y)
        {
            // Copies the lister options and asks the engine to return drives.
            var Results = await GetResultAsync<Return_Drives_Results>(x => x with
            {
                Return_Drives = new Return_Drives() { Include = true, },
            })
            .DefaultAwait();

            // An engine error is rethrown here, so the expansion fails instead of showing a
            // partial list.
            ThrowIfError(Results?.Error);

            foreach (var z in GetValues(Results?.Success))
            {
                ret.Add(CustomGraphNodes.CreateDrive(y, z));
            }
        }

        return ret;
    }

    private void Explorer_ItemDoubleClick(object sender, RadRoutedEventArgs e)
    {
        var Item = e.OriginalSource as RadTreeViewItem;

        if (Item is not null)
        {
            var x = Item.DataContext as GraphNodeBase;

            if (x is not null)
            {
                // The drives node maps to an organization-wide include with a fixed header. A
                // drive node maps to an include of its single id and an empty header that is
                // filled in below. Other nodes map to null and add nothing.
                var (DisplayPath, Value) = x switch
                {
                    DrivesGraphNode => ("All Drives for My Organization", new Include_Drives_ForOrganization() as Include_Drives),
                    DriveGraphNode y => ("", new Include_Drives_ById()
                    {
                        DriveIds = ImmutableCollectionsMarshal.AsImmutableArray(new[] { y.Value.Id, })
                    }),
                    _ => (default, default),
                };

                if (Value is not null)
                {
                    if (DisplayPath.IsBlank())
                    {
                        // Walks up the parents, putting each drive name at the front and a blank
                        // for every other node. For example, a drive named Finance under two
                        // non-drive ancestors gives "", "", "Finance", and after blanks are
                        // dropped the header is "Finance".
                        var ParentList = new LinkedList<string>();
                        var ParentPointer = x;

                        while (ParentPointer is not null)
                        {
                            var ParentValue = ParentPointer is DriveGraphNode y ? y.Value.Name : "";

                            ParentList.AddFirst(ParentValue);

                            ParentPointer = ParentPointer.Parent;
                        }

                        DisplayPath = ParentList.WhereIsNotBlank().Join(" > ");
                    }

                    // No duplicate check is made, so double-clicking the same node twice adds two
                    // entries.
                    DataModel.Authorization_Scope_Drives_Selected.Add(new SelectionWrapper<Include_Drives>()
                    {
                        Header = DisplayPath,
                        Value = Value,
                    });
                }
            }
        }
    }

    private void GraphNodes_Root_Reset()
    {
        // Cleared first so that repeated authentication does not stack duplicate roots.
        DataModel.RootGraphNodeContainer.Clear();

        var Events = GetEvents();
        
        var Roots = CustomGraphNodes.CreateRoots();

        foreach (var x in Roots)
        {
            // Each root gets its events before it is added to the bound collection.
            x.Initialize(Events);

            DataModel.RootGraphNodeContainer.Add(x);
        }
    }

    private void GraphNodes_Initialize(GraphNodeBase? Input)
    {
        // Only nodes that raise property-change notifications are subscribed.
        if (Input is INotifyPropertyChanged x)
        {
            x.PropertyChanged += GraphNode_PropertyChanged;
        }
    }


    /// <summary>
    /// Treats a null input as empty and sorts by name ignoring case; a null name is coalesced
    /// before it is upper-cased.
    /// </summary>
    static ImmutableArray<CabinetSummaryJson> GetValues(IEnumerable<CabinetSummaryJson>? Input)
        => Input
        .EmptyIfNull()
        .OrderBy(x => x.Name.Coalesce().ToUpperInvariant())
        .ToImmutableArray();

    void ThrowIfError(Exception? ex)
    {
        if (ex is not null)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Runs the engine with the built options and returns the first result of type T, or null when
    /// none matches.
    /// </summary>
    async Task<T?> GetResultAsync<T>(Func<MigrationEngineOptions, MigrationEngineOptions> ModifyOptions)
    {
        var Results = await InvokeAsync(CreateLister(ModifyOptions)).DefaultAwait();

        return Results
            .OfType<T>()
            .FirstOrDefault();
    }

    /// <summary>
    /// Starts from options that enable only the currently authorized API clients, taken as an
    /// immutable snapshot, and lets the caller layer its request on top.
    /// </summary>
    MigrationEngineOptions CreateLister(Func<MigrationEngineOptions, MigrationEngineOptions> ModifyOptions)
    {
        return ModifyOptions.Invoke(new MigrationEngineOptions()
        {
            Authorization_ApiClients = new Authorization_ApiClients<ApiClient>()
            {
                Enabled = true,
                Value = DataModel.Authorization.Authorization_ApiClients.ToImmutableArray(),
            }
        });
    }
}
