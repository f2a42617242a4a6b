/*
 * Adds an M-Files extraction page to the migrator's main window. InterfaceExtension registers
 * under two names at the tabs location and passes in a factory that builds
 * InterfaceExtensionDesigner. When its launch button is clicked, the designer asks the host to add
 * a tab from its three factory delegates and its context. MigrationEngineHost forms the tab body.
 * It owns a data model that holds the license engine and the authorization state, and it sends
 * wizard verify, execute and authentication steps to base-class helpers with its combined logger.
 * Cabinet results that come back from authentication are then bound into the model on the UI
 * thread.
 */
using System.Linq;
using System.Windows;
using Framework;

#nullable disable
/// <summary>
/// Exposes build metadata both as constant strings and as parsed Version and DateTimeOffset values.
/// </summary>
internal static class InternalAssemblyInfo
{
public const string AssemblyBuildDateString = "11/20/2026 16:10:07 -06:00";
public const string AssemblyVersionString = "26.11.20.1610";
public static System.Version AssemblyVersion { get; } = new System.Version("26.11.20.1610");
/// <summary>
/// The invariant format info makes the parsed offset the same whatever the current culture is.
/// </summary>
public static System.DateTimeOffset AssemblyBuildDate { get; } = System.DateTimeOffset.Parse("11/20/2026 16:10:07 -06:00", (System.IFormatProvider)System.Globalization.DateTimeFormatInfo.InvariantInfo);
}
#nullable restore
namespace UniversalMigrator.Extract.MFiles.Wpf
{
#nullable disable
    /// <summary>
    /// The body is empty; the subclass only ties the generic resources extension to this assembly's
    /// resource type.
    /// </summary>
    internal class ApplicationResourcesExtension : Framework.Windows.Wpf.ApplicationResourcesExtension<Resources.__AssemblyResources>
    {
    }
#nullable restore
}
namespace UniversalMigrator.Extract.MFiles.Wpf
{
#nullable disable
    internal class InterfaceExtension : UniversalMigrator.Wpf.MainWindowExtender<UniversalMigrator.Extract.MFiles.Wpf.InterfaceExtensionDesigner>
    {
        /// <summary>
        /// AsImmutableArray wraps the array without copying it, which is sound here because no
        /// other code holds a reference to that array.
        /// </summary>
        public static System.Collections.Immutable.ImmutableArray<string> ExtenderNames { get; } = System.Runtime.InteropServices.ImmutableCollectionsMarshal.AsImmutableArray<string>(new[] { 
"MFiles", "M Files" });
        public static UniversalMigrator.Wpf.MainWindowExtenderLocation ExtenderLocation { get; } = UniversalMigrator.Wpf.MainWindowExtenderLocation.Tabs;

        /// <summary>
        /// The base class receives the static location and names together with the caller's
        /// factory, so every instance registers the same way.
        /// </summary>
        public InterfaceExtension(System.Func<UniversalMigrator.Wpf.MainWindowExtenderContext, UniversalMigrator.Extract.MFiles.Wpf.InterfaceExtensionDesigner> Constructor) : base(ExtenderLocation, ExtenderNames, Constructor)
        {
        }
    }
#nullable restore
}
namespace UniversalMigrator.Extract.MFiles.Wpf
{
#nullable disable
    [System.ComponentModel.DesignTimeVisible(false)]
    [System.ComponentModel.ToolboxItem(false)]
    public partial class InterfaceExtensionDesigner : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// All four required init properties must be set in the object initializer that creates the
        /// designer, and the click handler uses every one of them.
        /// </summary>
        public required System.Func<UniversalMigrator.Wpf.MainWindowExtenderContext, UniversalMigrator.Extract.MFiles.Wpf.InterfaceExtensionLabel> CreateHeader { get; init; }
        public required System.Func<UniversalMigrator.Wpf.MainWindowExtenderContext, UniversalMigrator.Extract.MFiles.Wpf.MigrationEngineHost> CreateHost { get; init; }
        public required System.Func<UniversalMigrator.Wpf.MainWindowExtenderContext, UniversalMigrator.Extract.MFiles.Wpf.ResourceLinks> CreateResource1 { get; init; }
        public required UniversalMigrator.Wpf.MainWindowExtenderContext Context { get; init; }
        public InterfaceExtensionDesigner()
        {
            InitializeComponent();
        }

        private void LaunchApp_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Marking the event handled stops parent elements from handling the same click again.
            e.Handled = true;
            // The resource factory is passed as a one-element collection expression, so the new
            // tab gets exactly one resource entry.
            UniversalMigrator.Wpf.IMainWindowHostExtensions.AddTab(Context, CreateHeader, CreateHost, [CreateResource1]);
        }
    }
#nullable restore
}
namespace UniversalMigrator.Extract.MFiles.Wpf
{
#nullable disable
    [System.ComponentModel.DesignTimeVisible(false)]
    [System.ComponentModel.ToolboxItem(false)]
    public partial class InterfaceExtensionLabel : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        public InterfaceExtensionLabel()
        {
            InitializeComponent();
        }
    }
#nullable restore
}
namespace UniversalMigrator.Extract.MFiles.Wpf
{
#nullable disable
    public partial class MigrationEngineHost : UniversalMigrator.Wpf.MigrationEngineHostBase, System.Windows.IDataModelGet<UniversalMigrator.Extract.MFiles.Wpf.MigrationEngineModel>, System.Windows.Markup.IComponentConnector
    {
        protected Framework.ILogger Logger { get; }
        /// <summary>
        /// The model is looked up through the extension method on each access and is not cached in
        /// a field.
        /// </summary>
        public UniversalMigrator.Extract.MFiles.Wpf.MigrationEngineModel DataModel { get => System.Windows.IDataModelExtensions.DataModel<UniversalMigrator.Extract.MFiles.Wpf.MigrationEngineModel>(this); }
        public MigrationEngineHost(Framework.LogProvider LogProvider, UniversalMigrator.Licensing.LicenseEngine LicenseEngine)
        {
            InitializeComponent();
            // The license engine is stored on the model so that the authentication handlers can
            // copy it into their options later.
            DataModel.License_Engine = LicenseEngine;

            // When LogProvider is null, the null-conditional call gives null and no per-type
            // logger is created.
            var UserInterfaceLogProvider = LogProvider?.CreateLogger(GetType());
            Logger = new[] { Wizard.Logger, UserInterfaceLogProvider }.Aggregate().Build();
        }

        protected override System.Threading.Tasks.Task<bool> VerifyProjectHandlerAsync(UniversalMigrator.Wpf.UniversalWizard2EventArgs args)
        {
            return CreateProjectDatabaseAsync(args, Logger, DataModel);
        }
        protected override System.Threading.Tasks.Task<bool> VerifyTargetHandlerAsync(UniversalMigrator.Wpf.UniversalWizard2EventArgs args)
        {
            // Target verification is typed to the M-Files ApiClient and receives the model's
            // authorization state.
            return VerifyTargetApiClientsAsync<UniversalMigrator.Connectivity.MFiles.ApiClient>(args, Logger, DataModel, DataModel.Authorization);
        }

        protected override System.Threading.Tasks.Task<bool> ExecuteHandlerAsync(UniversalMigrator.Wpf.UniversalWizard2EventArgs args)
        {
            // ToOptions turns the current model into the options object that the base execute step
            // needs.
            return base.ExecuteHandlerAsync(args, Logger, DataModel.ToOptions());
        }

        private async void StartBotClickerAuthentication(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            MigrationEngineOptions Options = new MigrationEngineOptions() { License_Engine = DataModel.License_Engine };
            // The options record is built up through successive with expressions, each of which
            // returns a copy with one more setting changed.
            Options = Options with { Authorization_Shard = new() { Enabled = true, Value = DataModel.Authorization.Shard } };
            // This bot-clicker flow also sets a URL invoker cache path that comes from the
            // authorization model.
            Options = Options with { Authorization_UrlInvoker_CachePath = DataModel.Authorization.IAuthorization_UrlInvoker_CachePath_BotClicker() };
            Options = Options with { Authorization_BotClicker = new() { Enabled = true } };
            await StartAuthenticationAsync(sender, e, Options);
        }

        private async void StartUserAuthentication(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            MigrationEngineOptions Options = new MigrationEngineOptions() { License_Engine = DataModel.License_Engine };
            Options = Options with { Authorization_Shard = new() { Enabled = true, Value = DataModel.Authorization.Shard } };
            // Unlike the bot-clicker flow, this one enables the user list taken from the model and
            // sets no cache path.
            Options = Options with { Authorization_Users = new() { Enabled = true, Value = DataModel.Authorization.LoginMode_IsUser_Values() } };
            await StartAuthenticationAsync(sender, e, Options);
        }

        private async System.Threading.Tasks.Task StartAuthenticationAsync(object sender, System.Windows.RoutedEventArgs e, MigrationEngineOptions Options)
        {
            // Both authentication commands end up here, so the logger, model, authorization state
            // and wizard are passed in one place.
            await base.StartAuthenticationAsync<UniversalMigrator.Connectivity.MFiles.ApiClient>(sender, e, Logger, Options, DataModel, DataModel.Authorization, Wizard);
        }

        protected override async System.Threading.Tasks.Task AfterAuthenticationAsync<TApiClient>(object sender, System.Windows.RoutedEventArgs e, Framework.ILogger Logger, UniversalMigrator.Engine.MigrationEngineOptionsBase Options, UniversalMigrator.Wpf.MigrationDataModel DataModel, UniversalMigrator.Wpf.AuthenticationDataModel<TApiClient> Authorization, System.Collections.Immutable.ImmutableArray<object> Values)
        {
            // The base handling runs first, and the cabinet extraction only starts after it has
            // finished.
            await base.AfterAuthenticationAsync(sender, e, Logger, Options, DataModel, Authorization, Values);

            // Only ScopeResolverAgentResults values count, and their All collections are flattened
            // into one list; for example, results holding 2 and 3 entries give 5 cabinets.
            var Cabinets = Values.OfType<UniversalMigrator.Common.MFiles.Agents.ScopeResolverAgentResults>().SelectMany(x => x.All, (x, y) => y).ToList();

            //
            // Bind the results in the DataModel now that it's available in the UI thread.
            //
            await base.Dispatcher.InvokeAsync(() =>
            {
                this.ActivateAndBringToFront();

                // Cabinets are rebound only when the model is the M-Files model type; otherwise
                // the dispatcher call does nothing beyond bringing the window forward.
                if (DataModel is UniversalMigrator.Extract.MFiles.Wpf.MigrationEngineModel DataModel2)
                {
                    // The old selection is read before the options are replaced so that its Id can
                    // be matched afterwards.
                    var Old = DataModel2.Authorization_Cabinet_Selected;
                    DataModel2.Authorization_Cabinet_Options.Clear();
                    DataModel2.Authorization_Cabinet_Options.Add(Cabinets);

                    //
                    // Try finding the original one, otherwise try selecting the first one.
                    //
                    var New = Cabinets.Where(x => x.Id == Old?.Id).FirstOrDefault() ?? Cabinets.FirstOrDefault();
                    // If the old Id was 7 and the new Ids are 3 and 7, cabinet 7 stays selected;
                    // with no match, 3 is chosen, and an empty list gives null.
                    DataModel2.Authorization_Cabinet_Selected = New;
                }
            });
        }

        protected void StopAuthenticating(object sender, System.Windows.RoutedEventArgs e)
        {
            // Cancellation happens only when the current task controller implements the
            // cancellation source interface; otherwise the command does nothing more.
            e.Handled = true;
            (this.Wizard.CurrentTaskController as System.Threading.ICancellationTokenSource)?.Cancel();
        }
    }
#nullable restore
}
