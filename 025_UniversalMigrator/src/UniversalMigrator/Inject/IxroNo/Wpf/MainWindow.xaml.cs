/*
 * Hosts the migration window: it sets up a matter grid, an explorer control, a work queue and
 * pluggable extender controls around one shared data model. The constructor lets an optional
 * callback adjust the model, then uses the ActionBuilder column flags to remove and group grid
 * columns. It builds a logger and starts a one-second timer that runs pending queue items one at a
 * time. Navigation in the explorer can start background predictions for the folders that follow
 * and an optional automatic prediction. Queue buttons enqueue a folder copy for a chosen matter,
 * can advance to the next sibling folder, and cancel running items.
 */
using System.Collections;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using UniversalMigrator.Common.IxroNo.Wpf;
using Framework;
using Framework.Windows.Wpf;
using Framework.Windows.Wpf.Logging;
using Telerik.Windows.Controls.FileDialogs;
using UniversalMigrator.Licensing;
using System.Text.Matching;

namespace UniversalMigrator.Inject.IxroNo.Wpf;

/// <summary>
/// Interaction logic for MainWindow.xaml.
/// </summary>
public partial class MainWindow : RadRibbonWindow, IDataModelGet<MainWindowModel>
{
    /// <summary>
    /// Combined logger writing to the on-screen log box and, when a provider is given, to its
    /// logger; the queue, the extenders and every error path use it.
    /// </summary>
    private readonly ILogger Logger;

    /// <summary>
    /// Initializes a new instance of the <see cref="MainWindow"/> class.
    /// </summary>
    public MainWindow
    (
        Action<MainWindowModel>? Customizer,
        IEnumerable<IMigrationWindowExtender> Extenders,
        LogProvider? LogProvider,
        LicenseEngine LicenseEngine
    )
    {
        InitializeComponent();

        // The callback runs before the column and grouping steps, so any change it makes to the
        // ActionBuilder column flags is seen by them.
        if (Customizer is not null)
        {
            Customizer(DataModel);
        }

        ApplyColumnVisibility(DataModel.ActionBuilder);

        DataModel.License_Engine = LicenseEngine;

        ILogger? ProviderLogger = LogProvider?.CreateLogger(GetType());

        Logger =
           ((DelegatingLoggerBuilder)new ILogger?[]
           {
               RichTextBoxLogger.Create([txtLog]),
               ProviderLogger
           }.Aggregate()).Build();

        // Each candidate grouping is null when its column flag is false, and the nulls are
        // filtered out before adding. For example, with Matter_Status off only practice area then
        // responsible attorney grouping remain, so grouping never refers to a column that
        // ApplyColumnVisibility removed.
        List<ColumnGroupDescriptor?> GroupedColumns = [];
        GroupedColumns.Add(DataModel.ActionBuilder.Column_Exists_Matter_Status ? new ColumnGroupDescriptor() { Column = Column_Matter_Status } : null);
        GroupedColumns.Add(DataModel.ActionBuilder.Column_Exists_PracticeArea_Name ? new ColumnGroupDescriptor() { Column = Column_PracticeArea_Name } : null);
        GroupedColumns.Add(DataModel.ActionBuilder.Column_Exists_ResponsibleAttorney_Name ? new ColumnGroupDescriptor() { Column = Column_ResponsibleAttorney_Name } : null);
        lstMatters.GroupDescriptors.Add(GroupedColumns.WhereIsNotNull().ToList());

        Loaded += MainWindow_Loaded;

        // The timer is enabled at construction, so queue polling starts at once, before the window
        // is loaded.
        ProcessQueueTimer = new DispatcherTimer()
        {
            Interval = TimeSpan.FromSeconds(1),
            IsEnabled = true
        };
        ProcessQueueTimer.Tick += ProcessQueueTimer_Tick;

        // Extenders are built last, once the logger and the customized data model exist, because
        // both are handed to them.
        InitializeExtenders(Logger, DataModel, Extenders);
    }

    /// <summary>
    /// Removes from the grid each column whose ActionBuilder flag is false; columns whose flag is
    /// true are left as declared in the markup.
    /// </summary>
    private void ApplyColumnVisibility(ActionBuilderView ActionBuilder)
    {
        foreach ((GridViewDataColumn Column, bool Visible) in new Dictionary<GridViewDataColumn, bool>()
        {
            { Column_PracticeArea_Name, ActionBuilder.Column_Exists_PracticeArea_Name },
            { Column_ResponsibleAttorney_Name, ActionBuilder.Column_Exists_ResponsibleAttorney_Name },
            { Column_Client_DisplayNumber, ActionBuilder.Column_Exists_Client_DisplayNumber },
            { Column_Client_Name, ActionBuilder.Column_Exists_Client_Name },
            { Column_Matter_DisplayNumber, ActionBuilder.Column_Exists_Matter_DisplayNumber },
            { Column_Matter_Name, ActionBuilder.Column_Exists_Matter_Name },
            { Column_Matter_Description, ActionBuilder.Column_Exists_Matter_Description },
            { Column_Matter_Status, ActionBuilder.Column_Exists_Matter_Status },
            { Column_Location_Name, ActionBuilder.Column_Exists_Location_Name },
            { Column_Location_Description, ActionBuilder.Column_Exists_Location_Description }
        })
        {
            if (!Visible)
            {
                lstMatters.Columns.Remove(Column);
            }
        }
    }

    /// <summary>
    /// Works in two passes: first it constructs every extender, logging and skipping any whose
    /// constructor throws, so one bad extender cannot stop the window from opening. Then it places
    /// each built control by its location.
    /// </summary>
    private void InitializeExtenders
    (
        ILogger Logger,
        MainWindowModel DataModel,
        IEnumerable<IMigrationWindowExtender> Extenders
    )
    {
        MigrationWindowExtenderArgs Args = new(Logger, this.DataModel);

        List<MigrationWindowExtenderInstance> Instances = [];
        foreach (IMigrationWindowExtender Extender in Extenders)
        {
            try
            {
                Control Instance = Extender.Constructor(Args);
                MigrationWindowExtenderInstance ExtenderInstance = new(Extender.Location, Instance);
                Instances.Add(ExtenderInstance);
            }
            catch (Exception Problem)
            {
                Logger.Error(Problem);
            }
        }

        foreach (MigrationWindowExtenderInstance Element in Instances)
        {
            // Tab_Admin and any unlisted location map to null, so those controls are constructed
            // but added to no collection.
            ObservableCollection<object>? Collection =
                Element.Location switch
                {
                    MigrationWindowExtenderLocation.Tab_Admin => null,
                    MigrationWindowExtenderLocation.Tab_Project => DataModel.Tab_Project_Items,
                    MigrationWindowExtenderLocation.Tab_Instructions => DataModel.Tab_Instructions_Items,
                    _ => null
                };

            Collection?.Add(Element.Instance);
        }
    }

    /// <summary>
    /// Gets the data model.
    /// </summary>
    /// <value>The data model.</value>
    public MainWindowModel DataModel => IDataModelExtensions.DataModel<MainWindowModel>(this);

    /// <summary>
    ///  Gets the queue processing timer.
    /// </summary>
    protected DispatcherTimer ProcessQueueTimer { get; }
    /// <summary>
    /// Polls the pending queue once per tick and runs only its first item.
    /// </summary>
    private async void ProcessQueueTimer_Tick(object sender, EventArgs e)
    {
        // Gets the first pending event.
        if (DataModel.Queue.ItemsPending.FirstOrDefault() is QueueActionBase Event)
        {
            // Stopping the timer while the item runs keeps later ticks from starting a second item
            // during the await.
            ProcessQueueTimer.Stop();
            {
                try
                { 
                    // The item runs on a thread-pool thread and the method then resumes on the UI
                    // thread; a failure is logged and does not stop queue processing.
                    await Task.Run(() => Event.InvokeAsync()).ContinueOnThisThread();
                }
                catch (Exception Problem)
                {
                    Logger.Error(Problem);
                }
            }
            // The timer restarts only after the item finished or failed; ticks with no pending
            // item leave it running.
            ProcessQueueTimer.Start();
        }
    }

    #region Window Events

    /// <summary>
    /// The explorer hook is attached when the window loads rather than in the constructor.
    /// </summary>
    private void MainWindow_Loaded(object sender, RoutedEventArgs e)
    {
        e.Handled = true;
        ExplorerControl_Listen_For_Additional_Events();
    }
    #endregion

    #region Explorer Control Events

    private void ExplorerControl_Listen_For_Additional_Events()
    {
        try
        {
            // This setup subscribes to property changes within the explorer's internal view model that are not surfaced by the control.
            object? Value = this.ExplorerControl.GetType().GetProperty("InternalViewModel", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(this.ExplorerControl);
            // The non-public InternalViewModel is read by reflection; if it is absent or does not
            // raise property changes, nothing is subscribed, and any exception is logged.
            if (Value is System.ComponentModel.INotifyPropertyChanged Notify)
            {
                // Removing before adding keeps a repeated Loaded event from attaching the handler
                // twice.
                Notify.PropertyChanged -= this.ExplorerControl_PropertyChanged;
                Notify.PropertyChanged += this.ExplorerControl_PropertyChanged;
            }
        }
        catch (Exception Problem)
        {
            Logger.Error(Problem);
        }
    }

    /// <summary>
    /// Only CurrentParentDirectory changes are acted on; every other property name is ignored.
    /// </summary>
    private void ExplorerControl_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case "CurrentParentDirectory":
                ExplorerControl_CurrentParentDirectory_PropertyChanged(sender, e);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Runs on each folder change in the explorer: optionally a background prediction for the
    /// folders that follow, then optionally an awaited prediction through Predict_Next_Click.
    /// </summary>
    private async void ExplorerControl_CurrentParentDirectory_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (DataModel.ActionBuilder.Background_Predict)
        {
            ImmutableList<MatterJsonView> Items = Prediction_Items();
            SafeCancellationTokenSource Token = new();

            // Cancelling the previous token before storing the new one leaves only the latest
            // navigation's background run uncancelled.
            BackgroundPredictToken?.Cancel();
            BackgroundPredictToken = Token;

            // The background prediction is started from the UI thread, so the data model is read
            // here, and its result is discarded. Its work is kept to the folders that follow the
            // current one.
            _ = BackgroundPredictAsync(Items, DataModel.ActionBuilder.Source_Path, Token.Token);
        }

        if (DataModel.ActionBuilder.Auto_Predict)
        {
            await Predict_Next_Click().ContinueOnThisThread();
        }
    }
    /// <summary>
    /// Token of the most recent background prediction; null until the first one starts.
    /// </summary>
    private SafeCancellationTokenSource? BackgroundPredictToken;
    /// <summary>
    /// Builds predictions ahead of time for the sibling folders that follow Path; the results are
    /// awaited and then discarded.
    /// </summary>
    private async Task BackgroundPredictAsync
    (
        // Keep it simple -- pull the items only once.
        ImmutableList<MatterJsonView> Items,
        string Path,
        CancellationToken Token
    )
    {
        // Limit the number if items to be evaluated in parallel... and restrict the parallism to something safe for the user's computer.
        int Min = 1;
        int Max = 7;
        int FACTOR = 2;
        int Threads = Math.Max(1, Environment.ProcessorCount - 1);
        // Worked example: with 8 processors Threads is 7 and Size is min(14, 7) = 7; with 2 or 1
        // processors Threads is 1 and Size is 2.
        int Size = Math.Clamp(Threads * FACTOR, Min, Max);

        // Fire off the predict.next calls in batches.
        _ = await
            Folders_Next_Compute(Path)
                .Take(Size)
                .Select(x => new { Source = x, Generate = DataModel.ActionBuilder.GeneratePrediction(Items, x, 1) })
                .ToList()
                .WithGracefulCancellation(Token)
                .ToAsyncEnumerable()
                .ConvertAsync(x => x.Generate.Prediction.Results.Task, () => Threads, null)
                .ToListAsync()
                .DefaultAwait(CancellationToken.None);
    }

    #endregion

    #region Queue UI Events

    /// <summary>
    /// Enqueues a copy of the current source folder for the matter bound to the clicked button.
    /// Each guard that fails (blank path, no migration handler, folder missing, wrong sender or
    /// parameter, matter without Id) ends the click silently with nothing queued.
    /// </summary>
    private void Queue_Pending_Add_Click(object sender, RoutedEventArgs e)
    {
        e.Handled = true;
        // Determine if the save path is appropriate.
        string Path = DataModel.ActionBuilder.Source_Path;
        if (Path.IsNotBlank())
        {
            // Gets the active migration handler.
            IMigrationHandler? MigrationHandler = DataModel.MigrationHandler;
            if (MigrationHandler is not null)
            {
                // Independently determine if the path is a folder.
                if (Directory.Exists(Path))
                {
                    // Gets the matter item of the clicked button.
                    if (sender is RadButton Button)
                    {
                        if (Button.CommandParameter is MatterJsonView MatterItem)
                        {
                            if (MatterItem.Id is not null)
                            {
                                // Prepares the folder options.
                                CopyFolderOptions Options =
                                    new()
                                    {
                                        Import_Root_Subfolder = DataModel.ActionBuilder.Import_Root_Subfolder.SplitPath(StringSplitOptions.RemoveEmptyEntries).WhereIsNotBlank().ToImmutableList(),
                                        Documents = DataModel.ActionBuilder.FileFilter.ToOptions(),
                                        Folders = DataModel.ActionBuilder.FolderFilter.ToOptions()
                                    };
                                QueueActionContext ActionContext =
                                    new(Logger, DataModel, Dispatcher);
                                // The import root subfolder is split into segments with blanks
                                // dropped, and the file and folder filters are turned into options
                                // before the handler builds the queue item.
                                QueueAction Item = MigrationHandler.Enqueue(Path, MatterItem, Options, ActionContext);
                                DataModel.Tab_Queue_IsSelected = true;
                                // Once in ItemsPending the item is picked up by the timer tick
                                // when it reaches the front.
                                DataModel.Queue.ItemsPending.Add(Item);
                                // Choose the next folder.
                                if (DataModel.ActionBuilder.Auto_Advance)
                                {
                                    // Auto advance moves the source path to the next sibling
                                    // folder, ready for the next matter.
                                    Folders_Next_Select();
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the sibling folders that sort after CurrentFolder under its parent, ordered by
    /// lower-invariant name. Paths with fewer than two segments yield an empty list.
    /// </summary>
    private static List<string> Folders_Next_Compute(string CurrentFolder)
    {
        List<string> Result = [];

        if (CurrentFolder.SplitPath(StringSplitOptions.RemoveEmptyEntries).Length >= 2)
        {
            // Example: parent holds A, b, C and the current folder is b, so SkipWhile stops at b,
            // Skip(1) drops it and the result is [C]. If no listed folder matches CurrentFolder,
            // SkipWhile consumes everything and the result is empty.
            Result =
                Directory.GetDirectories
                (
                    CurrentFolder.Parse().AsPath().ParentPath().ContentPath
                )
                .OrderBy(x => x.ToLowerInvariant())
                .ToList()
                .SkipWhile(x => { return !x.AsText().Equals(CurrentFolder); })
                .Skip(1)
                .ToList();
        }

        return Result;
    }

    /// <summary>
    /// Moves Source_Path to the first following sibling; at the last folder or with no match,
    /// Source_Path is left unchanged.
    /// </summary>
    private void Folders_Next_Select()
    {
        List<string> Next = Folders_Next_Compute(DataModel.ActionBuilder.Source_Path);
        if (Next.Count > 0)
        {
            if (Next.First() is string Now)
            {
                if (Now.IsNotBlank())
                {
                    DataModel.ActionBuilder.Source_Path = Now;
                }
            }
        }
    }

    /// <summary>
    /// The button handlers mark the event handled and delegate to the Task-returning methods that
    /// the automatic prediction path also uses.
    /// </summary>
    private async void Predict_Next_Click(object sender, RoutedEventArgs e)
    {
        e.Handled = true;
        await Predict_Next_Click().ContinueOnThisThread();
    }

    private async void Predict_Previous_Click(object sender, RoutedEventArgs e)
    {
        e.Handled = true;
        await Predict_Previous_Click().ContinueOnThisThread();
    }

    /// <summary>
    /// Takes an immutable snapshot of the grid's matter items, so grid changes after this call do
    /// not alter the list a running prediction uses.
    /// </summary>
    private ImmutableList<MatterJsonView> Prediction_Items()
    {
        return lstMatters.Items.OfType<MatterJsonView>().ToImmutableList();
    }

    private async Task Predict_Next_Click()
    {
        ImmutableList<MatterJsonView> Items = Prediction_Items();
        await DataModel.ActionBuilder.PredictNextAsync(Items).ContinueOnThisThread();
    }

    private async Task Predict_Previous_Click()
    {
        ImmutableList<MatterJsonView> Items = Prediction_Items();
        await DataModel.ActionBuilder.PredictPreviousAsync(Items).ContinueOnThisThread();
    }


    /// <summary>
    /// Cancels the queue item bound to the clicked button; a sender or parameter of another type is
    /// ignored.
    /// </summary>
    private void Queue_InProgress_Cancel_Click(object sender, RoutedEventArgs e)
    {
        e.Handled = true;
        if (sender is ButtonBase Button)
        {
            if (Button.CommandParameter is QueueAction Item)
            {
                Logger.Warning("Cancelling Task...");
                Item.Cancel();
            }
        }
    }
    #endregion

}
