/*
 * Builds the window from XAML, creates the data model and binds it as the DataContext, records the
 * OS and process architectures, and prepares a clipboard timer plus a default key configuration.
 * The service constructor chains to this one.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Telerik.Windows.Controls;

namespace UniversalMigrator.Wpf;

/// <summary>
/// Interaction logic for MainWindow.xaml
/// </summary>
public partial class MainWindow : Telerik.Windows.Controls.RadRibbonWindow, IMainWindowHost, IDataModelGet<MainWindowDataModel>
{
    public MainWindow()
    {
        InitializeComponent();
        _ = System.Diagnostics.Build.IsDebug;
        this.DataModel = IDataModelExtensions.DataModel<MainWindowDataModel>(this);
        this.DataContext = IDataModelExtensions.DataModel<MainWindowDataModel>(this);

        DataModel.System_OSArchitecture = System.Runtime.InteropServices.RuntimeInformation.OSArchitecture;
        DataModel.System_ProcessArchitecture = System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture;

        // The timer ticks every 0.1 seconds once started; each tick runs the clipboard license
        // check.
        this.ClipboardTimer = new System.Windows.Threading.DispatcherTimer();
        this.ClipboardTimer.Interval = TimeSpan.FromSeconds(0.1);
        this.ClipboardTimer.Tick += ClipboardTimer_Tick;

        this.KeyConfig = new();
    }

    public MainWindowDataModel DataModel { get; }
    MainWindowDataModel IDataModelGet<MainWindowDataModel>.DataModel => DataModel;
}
