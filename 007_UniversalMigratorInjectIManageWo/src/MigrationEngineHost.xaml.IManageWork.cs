/*
 * Code-behind for a migration wizard host window. It hands project checks, target checks and
 * execution to shared base-class routines, using a combined logger and the window's
 * MigrationEngineModel. Three command handlers build MigrationEngineOptions that each enable the
 * shard plus one login mode, then all go through StartAuthenticationAsync. After authentication,
 * the cabinet choices are rebuilt on the UI thread from scope-resolver results, keeping the
 * earlier selection when its Id is still offered. Stopping cancels the wizard's current task.
 */
using Framework;
using System;
using System.Linq;
using System.Collections.Immutable;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using UniversalMigrator.Common.IManageWork.Agents;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Engine;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;
namespace UniversalMigrator.Inject.IManageWork.Wpf;
public partial class MigrationEngineHost : MigrationEngineHostBase, IDataModelGet<MigrationEngineModel>
{
    /// <summary>
    /// Resolved on every access through the extension method, not stored in a field.
    /// </summary>
    public MigrationEngineModel DataModel => IDataModelExtensions.DataModel<MigrationEngineModel>(this);
    protected ILogger Logger { get; }
    public MigrationEngineHost(LogProvider LogProvider, LicenseEngine LicenseEngine)
    {
        this.InitializeComponent();
        DataModel.License_Engine = LicenseEngine;
        // This is null when no LogProvider is passed. It is then combined with the wizard's logger
        // into a single logger.
        var _providerLogger = LogProvider?.CreateLogger(GetType());
        Logger = (new[] { Wizard.Logger, _providerLogger }).Aggregate().Build();
    }

    protected override Task<bool> VerifyProjectHandlerAsync(UniversalWizard2EventArgs args)
    {
        return VerifyProjectDatabaseAsync(args, Logger, DataModel);
    }
    protected override Task<bool> VerifyTargetHandlerAsync(UniversalWizard2EventArgs args)
    {
        return VerifyTargetApiClientsAsync(args, Logger, DataModel, DataModel.Authorization);
    }
    protected override Task<bool> ExecuteHandlerAsync(UniversalWizard2EventArgs args)
    {
        // ToOptions takes a snapshot of the model's current settings at execution time.
        return base.ExecuteHandlerAsync(args, Logger, DataModel.ToOptions());
    }

    /// <summary>
    /// Browser login mode: shard, browser URL invoker and the API client application.
    /// </summary>
    async void StartBrowserAuthentication(object sender, ExecutedRoutedEventArgs e)
    {
        var Options = new MigrationEngineOptions()
        {
            License_Engine = DataModel.License_Engine,
            Authorization_Shard = new Authorization_Shard<Shard>()
            {
                Enabled = true,
                Value = DataModel.Authorization.Shard
            },
            Authorization_Browser = new Authorization_Browser()
            {
                Enabled = true,
                UrlInvoker = DataModel.Authorization.GetUrlInvoker_Browser()
            },
            Authorization_Browser_Application = new Authorization_Browser_Application<ApiClientApplication>()
            {
                Enabled = true,
                Value = DataModel.Authorization.GetApiClientApplication()
            }
        };
        await StartAuthenticationAsync(sender, e, Options).ContinueOnThisThread();
    }
    /// <summary>
    /// User login mode: the same as browser mode, but it supplies the user values from
    /// LoginMode_IsUser_Values instead of a URL invoker.
    /// </summary>
    async void StartUserAuthentication(object sender, ExecutedRoutedEventArgs e)
    {
        var Options = new MigrationEngineOptions()
        {
            License_Engine = DataModel.License_Engine,
            Authorization_Shard = new Authorization_Shard<Shard>()
            {
                Enabled = true,
                Value = DataModel.Authorization.Shard
            },
            Authorization_Users = new Authorization_Users()
            {
                Enabled = true,
                Value = DataModel.Authorization.LoginMode_IsUser_Values()
            },
            Authorization_Browser_Application = new Authorization_Browser_Application<ApiClientApplication>()
            {
                Enabled = true,
                Value = DataModel.Authorization.GetApiClientApplication()
            }
        };
        await StartAuthenticationAsync(sender, e, Options).ContinueOnThisThread();
    }
    /// <summary>
    /// Bot-clicker mode supplies no API client application. It sets an invoker cache path instead.
    /// </summary>
    async void StartBotClickerAuthentication(object sender, ExecutedRoutedEventArgs e)
    {
        var Options = new MigrationEngineOptions()
        {
            License_Engine = DataModel.License_Engine,
            Authorization_Shard = new Authorization_Shard<Shard>()
            {
                Enabled = true,
                Value = DataModel.Authorization.Shard
            },
            Authorization_UrlInvoker_CachePath = DataModel.Authorization.IAuthorization_UrlInvoker_CachePath_BotClicker(),
            Authorization_BotClicker = new Authorization_BotClicker()
            {
                Enabled = true
            }
        };
        await StartAuthenticationAsync(sender, e, Options).ContinueOnThisThread();
    }
    protected override async Task AfterAuthenticationAsync<TApiClient>(object sender, RoutedEventArgs e, ILogger Logger, MigrationEngineOptionsBase Options, MigrationDataModel DataModel, AuthenticationDataModel<TApiClient> Authorization, ImmutableArray<object> Values) where TApiClient : class
    {
        // The base processing finishes before the cabinet list is rebuilt from Values.
        await base.AfterAuthenticationAsync(sender, e, Logger, Options, DataModel, Authorization, Values).ContinueOnThisThread();
        // SelectMany flattens each result's All collection into one list. Values of other types
        // are ignored, so the list is empty when there are no resolver results.
        var Cabinets = Values.OfType<ScopeResolverAgentResults>().SelectMany(x => x.All, (x, y) => y).ToList();
        // The model's collections are changed here, so the work runs on the window's dispatcher
        // thread.
        await Dispatcher.InvokeAsync(() =>
        {
            this.ActivateAndBringToFront();
            if (DataModel is MigrationEngineModel x)
            {
                // The old selection is captured before Clear, so its Id can still be matched
                // against the new list.
                var Old = x.Authorization_Cabinet_Selected;
                x.Authorization_Cabinet_Options.Clear();
                x.Authorization_Cabinet_Options.Add(Cabinets);
                // The cabinet objects are new, so the match is by Id. For example, if the old
                // selection had Id 5 and a new cabinet has Id 5, that new object is selected. If
                // no Id matches, the choice falls to Cabinets.OnlyOrDefault().
                var Other = Cabinets.Where(x => x.Id == Old?.Id).FirstOrDefault() ?? Cabinets.OnlyOrDefault();
                x.Authorization_Cabinet_Selected = Other;
            }
        });
    }
    async Task StartAuthenticationAsync(object sender, RoutedEventArgs e, MigrationEngineOptions Options)
    {
        // The base call's result is discarded.
        _ = await base.StartAuthenticationAsync(sender, e, Logger, Options, DataModel, DataModel.Authorization, Wizard);
    }
    protected void StopAuthenticating(object sender, RoutedEventArgs e)
    {
        // Marking the event handled stops it from routing further. Cancel only runs when a task
        // controller is present.
        e.Handled = true;
        Wizard.CurrentTaskController?.Cancel();
    }
}
