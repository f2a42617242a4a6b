using System.Threading.Tasks;
using System.Windows;
using Framework;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Seltalio.Wpf
{
    public partial class MigrationEngineHost : MigrationEngineHostBase
    {
        public MigrationEngineModel DataModel { get; }

        protected ILogger Logger { get; }

        public MigrationEngineHost(LogProvider LogProvider, LicenseEngine LicenseEngine)
        {
            InitializeComponent();
            DataModel = IDataModelExtensions.DataModel<MigrationEngineModel>(this);
            DataModel.License_Engine = LicenseEngine;
            // With no LogProvider only the wizard's log receives entries; the null is dropped.
            Logger = new ILogger[] { Wizard.Logger, LogProvider?.CreateLogger(GetType()) }.Aggregate().Build();
        }

        protected override Task<bool> VerifyProjectHandlerAsync(UniversalWizard2EventArgs args) => CreateProjectDatabaseAsync(args, Logger, DataModel);

        /// <summary>
        /// The source is reached through the clients signed in on the target page.
        /// </summary>
        protected override Task<bool> VerifyTargetHandlerAsync(UniversalWizard2EventArgs args) => VerifyTargetApiClientsAsync(args, Logger, DataModel, DataModel.Authorization);

        /// <summary>
        /// The options are built when the run starts, so every change made in the wizard counts.
        /// </summary>
        protected override Task<bool> ExecuteHandlerAsync(UniversalWizard2EventArgs args) => ExecuteHandlerAsync(args, Logger, DataModel.ToOptions());

        /// <summary>
        /// Signs in through the browser on the chosen login server.
        /// </summary>
        private async void StartBrowserAuthentication(object sender, RoutedEventArgs e)
        {
            var Options = new MigrationEngineOptions
            {
                License_Engine = DataModel.License_Engine,
                Authorization_Shard = new() { Enabled = true, Value = DataModel.Authorization.Shard },
                Authorization_Browser = new() { Enabled = true, UrlInvoker = DataModel.Authorization.GetUrlInvoker_Browser() },
            };
            await StartAuthenticationAsync(sender, e, Logger, Options, DataModel, DataModel.Authorization, Wizard);
        }

        private void StopAuthenticating(object sender, RoutedEventArgs e) => StopAuthenticating(sender, e, DataModel.Authorization);
    }
}
