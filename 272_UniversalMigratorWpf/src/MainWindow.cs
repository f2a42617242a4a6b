/*
 * Drives the main window's licensing flow and the tabs supplied by extenders. The service
 * constructor keeps the license services, restores the saved license code and starts a background
 * initialization. That initialization builds each extender on the UI thread and applies the trial
 * keys and the saved code. A license code reaches the engine in one of three ways: typing it, a
 * valid code found on the clipboard, or a queued load. Each load ends in ExtensionViews_Refresh,
 * which applies matching license actions to the extensions. DataModel.Activate.Status keeps a
 * second queued load from starting while one is in progress.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Diagnostics;
using System.Events.Async;
using System.Linq;
using System.Security.Licensing;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Framework;
using Framework.Products;
using Framework.Windows.Wpf;
using UniversalMigrator.Licensing;
using UniversalMigrator.Licensing.Queue;

namespace UniversalMigrator.Wpf;

public partial class MainWindow
{
    /// <summary>
    /// Chains to the parameterless constructor first, so the data model, the clipboard timer and a
    /// default KeyConfig exist before this body replaces KeyConfig with the injected one.
    /// </summary>
    public MainWindow(ProductDefinition Product, LicenseEngine License_Engine, LoadLicenseQueueExtension LoadLicenseQueue, LicenseEngineKeyConfiguration<LicenseEngineKey<CompiledLicenseCode>> KeyConfig, PipelineControllerExtension Controller, Func<IEnumerable<MainWindowExtender>> GetExtenders) : this()
    {
        this.License_Engine = License_Engine;
        this.LoadLicenseQueue = LoadLicenseQueue;
        this.KeyConfig = KeyConfig;
        this.Controller = Controller;
        DataModel.Product = Product;

        // The request text shown to the user is encoded from the current user's license request,
        // and the code field starts from the persisted setting.
        DataModel.Activate.License_Request = LicenseRequests.CurrentUser.Encode();
        DataModel.Activate.License_Code = UniversalMigrator.Wpf.Config.Settings.Default.License_Code;
        this.GetExtenders = GetExtenders;
        // Initialization runs on a pool thread; every step in it that touches the data model or
        // controls is sent back through the Dispatcher.
        _ = Task.Run(() =>
        {
            return InitializeAsync();
        });

        // These handlers mirror the queue's progress into Activate.Status, which
        // ActivateLicenseAsync reads before queueing again.
        LoadLicenseQueue.LoadLicensesStarting.Handler += LoadLicense_StartingAsync;
        LoadLicenseQueue.LoadLicensesFinished.Handler += LoadLicense_FinishedAsync;

        if (DataModel is INotifyPropertyChanged Changed)
        {
            Changed.PropertyChanged += DataModel_PropertyChanged;
        }
    }

    private async void DataModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Switching the view while View_IsUnlock is set starts a queued license load. The load
        // runs through the Dispatcher so the view change can render first.
        if (e.PropertyName == nameof(DataModel.View) && DataModel.View_IsUnlock)
        {
            // Async activation halts the UI if instant. Causing the terms to animate after 'awaiting' UI frame.
            await Dispatcher.InvokeTaskAsync(async () =>
            {
                await ActivateLicenseAsync().DefaultAwait();
            }).DefaultAwait();
        }

        // When the resources panel becomes visible, the "PulseAnimation" storyboard animates the
        // container's background brush colour. Any exception from the lookup or the animation is
        // ignored, so the panel still shows without it.
        if (e.PropertyName == nameof(DataModel.View_Resources_IsVisible) && DataModel.View_Resources_IsVisible)
        {
            try
            {
                var Animation = this.TryFindResource<Storyboard>("PulseAnimation");
                Storyboard.SetTarget(Animation, View_Resources_Container);
                Storyboard.SetTargetProperty(Animation, new PropertyPath("(ItemsControl.Background).(SolidColorBrush.Color)"));

                var Board = new Storyboard();
                Board.Children.Add(Animation);

                Board.Begin();
            }
            catch (Exception)
            {

            }
        }
    }

    protected LicenseEngine License_Engine { get; }
    protected LoadLicenseQueueExtension LoadLicenseQueue { get; }
    protected LicenseEngineKeyConfiguration<LicenseEngineKey<CompiledLicenseCode>> KeyConfig { get; }
    protected PipelineControllerExtension Controller { get; }
    /// <summary>
    /// Created in the parameterless constructor with a 0.1 second interval; stopped when a
    /// clipboard code activates or the window closes.
    /// </summary>
    protected DispatcherTimer ClipboardTimer { get; }

    /// <summary>
    /// Runs when the queue finishes. An empty list of compiled codes means no keys, shown as an
    /// error; one or more codes means success. Status returns to None either way, so
    /// ActivateLicenseAsync can queue again.
    /// </summary>
    private async Task LoadLicense_FinishedAsync(object sender, MethodEventArgs<ImmutableList<CompiledLicenseCode>> args)
    {
        await Dispatcher.InvokeAsync(() =>
       {
           DataModel.Activate.Status = ActivateStatus.None;
           if (args.Data.Count == 0)
           {
               DataModel.Activate.HasKeys = false;
               DataModel.Activate.License_Code_Message_Indicator = Framework.Windows.Wpf.Controls.IconMessageIndicator.Error;
               DataModel.Activate.License_Code_Message = "No active licenses exist.";
           }
           else
           {
               DataModel.Activate.HasKeys = true;
               DataModel.Activate.License_Code_Message = "License Activated!";
               DataModel.Activate.License_Code_Message_Indicator = Framework.Windows.Wpf.Controls.IconMessageIndicator.Success;
           }

           ExtensionViews_Refresh();
       }).Task.DefaultAwait();
    }

    private async Task LoadLicense_StartingAsync(object sender, MethodEventArgs<object> args)
    {
        await Dispatcher.InvokeAsync(() =>
        {
            DataModel.Activate.Status = ActivateStatus.Activating;
        }).Task.DefaultAwait();
    }

    /// <summary>
    /// Pairs every engine action of every loaded license code with every extension it matches,
    /// sorts the pairs by Action, and applies them in that order. The list is materialized before
    /// applying, so ApplyTo runs on a fixed set of pairs. The view is refreshed afterwards so the
    /// displayed extensions reflect the new state.
    /// </summary>
    private void ExtensionViews_Refresh()
    {
        foreach (var Item in
            (from e in from e in License_Engine.LicenseCodes
                           from x in e.EngineActions
                           select new { e, x }
             from z in DataModel.AllExtensions
             where LicenseExtensions.Matches(e.x, z.Instance)
             orderby e.x.Action
             select new { e.x, z }).ToList())
        {
            LicenseExtensions.ApplyTo(Item.x, Item.z);
        }

        DataModel.ExtensionViews.Refresh();
    }

    /// <summary>
    /// Stops background work tied to the window; both members are null-checked.
    /// </summary>
    private void Window_Closed(object sender, EventArgs e)
    {
        Controller?.Stop();
        ClipboardTimer?.Stop();
    }

    private void Terms_Agree_Click(object sender, RoutedEventArgs e)
    {
        sender.Ignore();
        e.Handled = true;
        // Accepting the terms re-applies license actions, so the extension views are recomputed
        // right away.
        DataModel.Terms.Agree = true;

        ExtensionViews_Refresh();
    }

    private void Terms_Exit_Click(object sender, RoutedEventArgs e)
    {
        sender.Ignore();
        e.Handled = true;
        Close();
    }

    private void View_Set_IsUnlock(object sender, RoutedEventArgs e)
    {
        sender.Ignore();
        e.Handled = true;
        DataModel.View_IsUnlock = true;
    }

    private void ActivationRequest_Copy_Click(object sender, RoutedEventArgs e)
    {
        e.Handled = true;

        try
        {
            // Step 1 is marked complete only if the clipboard write did not throw.
            SafeClipboard.Instance.Set(DataModel.Activate.License_Request);

            DataModel.Activate.Step1_Complete = true;
        }
        catch (Exception z)
        {
            z.Ignore();
        }
    }

    private void ActivationRequest_Send_Click(object sender, RoutedEventArgs e)
    {
        e.Handled = true;

        try
        {
            // Step 2 is set only when the product defines an activation link and opening it
            // through the shell did not throw.
            if (DataModel.Product?.LicenseActivateUrl is { } EmailLink)
            {
                new System.Diagnostics.ProcessStartInfo { FileName = EmailLink }.ShellExecute();

                DataModel.Activate.Step2_Complete = true;
            }
        }
        catch (Exception x)
        {
            x.Ignore();
        }
    }

    /// <summary>
    /// Polls the clipboard while the code field is blank. LastClipboardText records the text seen
    /// on the previous tick, so the same text is parsed at most once even if it stays on the
    /// clipboard. Text that parses and validates fills the field, is activated and saved, and stops
    /// the timer.
    /// </summary>
    private void ClipboardTimer_Tick(object sender, EventArgs e)
    {
        try
        {
            if (DataModel.Activate.License_Code.IsBlank())
            {
                var Text = Clipboard.GetText();
                if (License_Engine is { } Engine && DataModel.Activate.License_Code_LastClipboardText != Text)
                {
                    if (Engine.TryParse(Text, out var Code) && Engine.TryValidate(Code))
                    {
                        DataModel.Activate.License_Code = Text;
                        License_Activate(Text, true, true);

                        ClipboardTimer?.Stop();
                    }

                    DataModel.Activate.License_Code_LastClipboardText = Text;
                }
            }
        }
        catch (Exception x)
        {
            x.Ignore();
        }
    }

    private void License_Manual_Click(object sender, RoutedEventArgs e)
    {
        sender.Ignore();
        e.Handled = true;

        DataModel.Activate.IsManual = !DataModel.Activate.IsManual;
    }

    private void License_Activate_Click(object sender, RoutedEventArgs e)
    {
        sender.Ignore();
        e.Handled = true;

        License_Activate(DataModel.Activate.License_Code, true, true);
    }

    /// <summary>
    /// Step 4 is marked only if the queued load left Activate.HasKeys true.
    /// </summary>
    private async void License_Server_Click(object sender, RoutedEventArgs e)
    {
        sender.Ignore();
        e.Handled = true;

        await ActivateLicenseAsync().ContinueOnThisThread();
        if (DataModel.Activate.HasKeys)
        {
            DataModel.Activate.Step4_Complete = true;
        }
    }

    /// <summary>
    /// The queue is requested only when Status is None. While a load is in progress Status is
    /// Activating, so repeated clicks or view changes do nothing until LoadLicense_FinishedAsync
    /// resets it.
    /// </summary>
    private async Task ActivateLicenseAsync()
    {
        if (DataModel.Activate.Status == ActivateStatus.None)
        {
            DataModel.Activate.Status = ActivateStatus.Activating;
            await LoadLicenseQueue.QueueAsync().ContinueOnThisThread();
        }
    }

    /// <summary>
    /// Wraps a single text code as a one-element production key set. The code is saved to user
    /// settings only when it loaded successfully and SaveValidCode is true. A blank code returns
    /// false without touching the engine.
    /// </summary>
    private bool License_Activate(string Code, bool UpdateUi, bool SaveValidCode)
    {
        var Success = false;
        if (Code.IsNotBlank())
        {
            var Keys = new LicenseEngineKeyConfiguration<LicenseEngineKey<CompiledLicenseCode>>().ProductionKeys.Add(new LicenseEngineKey<CompiledLicenseCode>() { Key = Code });

            Success = License_Activate(Keys, UpdateUi);
            if (Success & SaveValidCode)
            {
                UniversalMigrator.Wpf.Config.Settings.Default.License_Code = Code;
                UniversalMigrator.Wpf.Config.Settings.Default.Save();
            }
        }

        return Success;
    }

    private bool License_Activate(ImmutableArray<LicenseEngineKey<CompiledLicenseCode>> Keys, bool UpdateUi)
    {
        var Success = false;
        if (License_Engine is { } Engine)
        {
            // Loading goes ahead only if the set is non-empty and every key validates; one invalid
            // key rejects the whole set. An empty set returns false.
            if (!Keys.Where(x => !Engine.TryValidate(x.Key)).Any() && Keys.Any())
            {
                var All = true;
                List<Exception> Errors = new();

                // Every key is attempted even after one fails. The result is true only if all
                // loaded, and the errors from each failure are collected.
                foreach (var x in Keys)
                {
                    if (!Engine.TryLoad(x.Key, out _, out var Errorx))
                    {
                        All = false;
                        Errors.AddRange(Errorx);
                    }
                }

                // The refresh runs even when some keys failed, so actions from the keys that did
                // load still apply.
                ExtensionViews_Refresh();

                if (UpdateUi)
                {
                    if (Errors.Any())
                    {
                        // Only the first collected error is shown to the user.
                        DataModel.Activate.License_Code_Message = Errors.First().Message;
                        DataModel.Activate.License_Code_Message_Indicator = Framework.Windows.Wpf.Controls.IconMessageIndicator.Error;
                    }
                    else
                    {
                        DataModel.Activate.License_Code_Message = "License Activated";
                        DataModel.Activate.License_Code_Message_Indicator = Framework.Windows.Wpf.Controls.IconMessageIndicator.Success;
                    }
                }

                Success = All;
            }
        }

        return Success;
    }

    /// <summary>
    /// Reacts to edits of the code field. A blank field clears the message and validity. A code
    /// that validates is loaded and saved immediately. Otherwise the first validation error is
    /// shown, or a generic message when the engine returns none.
    /// </summary>
    private void License_TextChanged(object sender, TextChangedEventArgs e)
    {
        e.Handled = true;

        if (License_Engine is { } Engine)
        {
            if (DataModel.Activate.License_Code_IsBlank)
            {
                DataModel.Activate.License_Code_Message_Indicator = Framework.Windows.Wpf.Controls.IconMessageIndicator.None;
                DataModel.Activate.License_Code_IsValid = false;
                DataModel.Activate.License_Code_Message = "";
            }
            else if (Engine.TryValidate(DataModel.Activate.License_Code, out var Code, out var Errors))
            {
                Code.Ignore();
                License_Activate(DataModel.Activate.License_Code, true, true);
            }
            else
            {
                var Message = Errors.FirstOrDefault()?.Message ?? "Invalid License Key";

                DataModel.Activate.License_Code_Message_Indicator = Framework.Windows.Wpf.Controls.IconMessageIndicator.Error;
                DataModel.Activate.License_Code_IsValid = false;
                DataModel.Activate.License_Code_Message = Message;
            }
        }
    }

    /// <summary>
    /// Called by extenders through the host interface. The new tab is inserted just before LastItem
    /// in the menu and selected. Null resources are dropped, and a null resource list is treated as
    /// empty.
    /// </summary>
    void IMainWindowHost.AddTab(Control Header, Control Content, IEnumerable<Control> Resources)
    {
        var c = new CustomTabItem()
        {
            Header = Header,
            Content = Content,
            Resources = [.. Resources.EmptyIfNull().WhereIsNotNull()],
        };
        DataModel.CustomTabItems.Add(c);

        var Index = MenuList.Items.IndexOf(LastItem);
        MenuList.Items.Insert(Index, c);

        DataModel.View_Selected = c;
    }

    private void CustomTabItem_Delete(object sender, ExecutedRoutedEventArgs e)
    {
        if (e.Parameter is CustomTabItem CustomTabItem)
        {
            MenuList.Items.Remove(CustomTabItem);
            var Index = DataModel.CustomTabItems.IndexOf(CustomTabItem);
            DataModel.CustomTabItems.RemoveAt(Index);

            // Chooses what to show after the removal: the tab now at the removed index, otherwise
            // the one before it, otherwise home. Example: with tabs A, B, C, deleting C (index 2)
            // leaves a count of 2, so index 2 is skipped and B at index 1 is selected. Deleting
            // the only tab tries index 0 against a count of 0, then -1, which sets View_IsHome.
            foreach (var x in (int[])[Index, Index - 1, -1])
            {
                if (x < 0)
                {
                    DataModel.View_IsHome = true;
                    return;
                }
                else if (x < DataModel.CustomTabItems.Count)
                {
                    var y = DataModel.CustomTabItems[x];
                    DataModel.View_Selected = y;
                    return;
                }
            }
        }
    }

    private void LaunchRootFolder_Click(object sender, RoutedEventArgs e)
    {
        e.Handled = true;
        Start(Entry.Location.FolderPath);
    }

    private void LaunchNewInstance_Click(object sender, RoutedEventArgs e)
    {
        e.Handled = true;
        Start(Entry.Location.FullPath);
    }

    /// <summary>
    /// Opens a folder or launches an executable through the shell; failures are ignored.
    /// </summary>
    private static void Start(string Location)
    {
        try
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { UseShellExecute = true, FileName = Location });
        }
        catch (Exception x)
        {
            x.Ignore();
        }
    }

    private Func<IEnumerable<MainWindowExtender>> GetExtenders { get; }
    /// <summary>
    /// Builds the extenders one at a time at ApplicationIdle priority, so the window stays
    /// responsive while they load. After each one, trial keys and the saved code are applied
    /// without UI messages, so a newly added extension picks up its license actions.
    /// </summary>
    private async Task InitializeAsync()
    {
        var Extenders = GetExtenders?.Invoke();
        var SW = Stopwatch.StartNew();

        var Instances = new List<MainWindowExtenderInstance>();

        var Context = new MainWindowExtenderContext()
        {
            Host = this,
        };

        // A throwing extender is skipped and the rest still load.
        foreach (var Item in Extenders.EmptyIfNull())
        {
            try
            {
                var Instance = await Dispatcher.InvokeAsync(() =>
                {
                    var Control = Item.Constructor(Context);
                    var Names = Item.Names.Select(x => MainWindowSearchHelper.NormalizeText(x)).ToImmutableList();
                    var Extension = new MainWindowExtenderInstance(Item.Location, Names, Control);

                    DataModel.AllExtensions.Add(Extension);

                    License_Activate(KeyConfig.TrialKeys, false);
                    License_Activate(DataModel.Activate.License_Code, false, false);
                    return Extension;
                }
                , priority: DispatcherPriority.ApplicationIdle).Task.DefaultAwait();

                Instances.Add(Instance);
            }
            catch (Exception x)
            {
                x.Ignore();
            }
        }

        SW.Stop();

        try
        {
            await Dispatcher.InvokeAsync(() =>
            {
                // The list is rebuilt from the instances that completed successfully. Then the
                // saved code is applied once more, this time updating the message and saving it,
                // and IsLoading is cleared.
                DataModel.AllExtensions.Clear();
                DataModel.AllExtensions.Add(Instances);

                License_Activate(KeyConfig.TrialKeys, false);
                License_Activate(DataModel.Activate.License_Code, true, true);
                DataModel.IsLoading = false;
            }).Task.DefaultAwait();
        }
        catch (Exception x)
        {
            x.Ignore();
        }
    }

}
