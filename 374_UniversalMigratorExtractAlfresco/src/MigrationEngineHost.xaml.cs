/*
 * The Alfresco extractor's tab. The constructor loads the XAML, stores the licence engine in the
 * data model and builds a logger. The wizard then calls three handlers in turn: one creates the
 * project database, one checks the target API clients against the model's authorization settings,
 * and one runs the migration with options built from the model. A separate command signs in the
 * users given for the chosen shard, and Stop cancels the wizard's current task.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Framework;
using UniversalMigrator.Connectivity.Alfresco;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Alfresco.Wpf
{
    /// <summary>
    /// The extractor's tab: signs in with the users given for the chosen server, then runs the
    /// wizard with the options of its data model.
    /// </summary>
    public partial class MigrationEngineHost : MigrationEngineHostBase, IDataModelGet<MigrationEngineModel>
    {
        /// <summary>
        /// Built once in the constructor and passed to every handler, so the wizard's log and the
        /// provider's log receive the same messages.
        /// </summary>
        protected ILogger Logger { get; }

        /// <summary>
        /// Gets the model through IDataModelExtensions on every read, so it is not held in a field
        /// of this class.
        /// </summary>
        public MigrationEngineModel DataModel => IDataModelExtensions.DataModel<MigrationEngineModel>(this);

        public MigrationEngineHost(LogProvider LogProvider, UniversalMigrator.Licensing.LicenseEngine LicenseEngine)
        {
            // Runs first, because Wizard (named in XAML) is read below for its logger.
            InitializeComponent();
            // Set before anything else uses the model, because both the sign-in options and
            // ToOptions read the licence engine back from it.
            DataModel.License_Engine = LicenseEngine;

            // LogProvider may be null, and then the ?. operator puts null in the array in place of
            // a second logger.
            Logger = new[] { Wizard.Logger, LogProvider?.CreateLogger(GetType()) }.Aggregate().Build();
        }

        protected override Task<bool> VerifyProjectHandlerAsync(UniversalWizard2EventArgs args) => CreateProjectDatabaseAsync(args, Logger, DataModel);

        protected override Task<bool> VerifyTargetHandlerAsync(UniversalWizard2EventArgs args) => VerifyTargetApiClientsAsync<ApiClient>(args, Logger, DataModel, DataModel.Authorization);

        /// <summary>
        /// The options come from ToOptions at the moment the migration runs, so any change to the
        /// model made before then is included.
        /// </summary>
        protected override Task<bool> ExecuteHandlerAsync(UniversalWizard2EventArgs args) => base.ExecuteHandlerAsync(args, Logger, DataModel.ToOptions());

        /// <summary>
        /// The method is async void because it is a command handler, so an exception thrown after
        /// the first await goes to no caller.
        /// </summary>
        private async void StartUserAuthentication(object sender, ExecutedRoutedEventArgs e)
        {
            // Only the licence, the shard and the user logins are set, and both authorization
            // options are switched on, because signing in needs nothing else from the model.
            MigrationEngineOptions Options = new()
            {
                License_Engine = DataModel.License_Engine,
                Authorization_Shard = new() { Enabled = true, Value = DataModel.Authorization.Shard },
                Authorization_Users = new() { Enabled = true, Value = DataModel.Authorization.LoginMode_IsUser_Values() },
            };
            // The wizard is passed in as well, along with the sender and the event arguments.
            await StartAuthenticationAsync<ApiClient>(sender, e, Logger, Options, DataModel, DataModel.Authorization, Wizard);
        }

        protected void StopAuthenticating(object sender, RoutedEventArgs e)
        {
            // Only a current task controller that implements ICancellationTokenSource is
            // cancelled. If there is none, or it is of another kind, the click does nothing but
            // mark the event handled.
            e.Handled = true;
            (Wizard.CurrentTaskController as ICancellationTokenSource)?.Cancel();
        }
    }
}
