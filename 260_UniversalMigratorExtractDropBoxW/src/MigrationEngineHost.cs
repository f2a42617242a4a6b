/*
 * Hosts the DropBox extraction wizard in WPF. It routes the wizard's project-verify, target-verify
 * and execute steps to base-class helpers, and it runs browser or access-token sign-in. The model
 * is never stored: each use of DataModel resolves it again from the data context. The constructor
 * stores the license engine on that model and builds a logger that combines the wizard's logger
 * with a per-type one. Each sign-in command enables only its own authorization agent plus the
 * permission set, then passes the options to the shared generic authentication flow.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Immutable;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Framework.Connections;
using Framework;
using Framework.IO;
using Framework.IO.Xml.Linq;
using Framework.Windows;
using Framework.Windows.Debugging;
using Framework.Windows.Input;
using Framework.Windows.Invocation;
using Framework.Windows.Media;
using Telerik.Windows.Controls;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Connectivity.DropBox;
using UniversalMigrator.Data;
using UniversalMigrator.Engine;
using UniversalMigrator.Licensing;
using UniversalMigrator.Resources;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.DropBox.Wpf
{
	public partial class MigrationEngineHost : UniversalMigrator.Wpf.MigrationEngineHostBase, IDataModelGet<MigrationEngineModel>
    {
        /// <summary>
        /// Every read resolves the model from the data context rather than a stored field.
        /// </summary>
        public MigrationEngineModel DataModel { get { return IDataModelExtensions.DataModel<MigrationEngineModel>(this); } }

        /// <summary>
        /// Set once in the constructor to an aggregate of Wizard.Logger and this type's logger, and
        /// passed explicitly to every base helper.
        /// </summary>
        protected Framework.ILogger Logger { get; }

        #region Constructors

        public MigrationEngineHost(Framework.LogProvider LogProvider, UniversalMigrator.Licensing.LicenseEngine LicenseEngine)
            : base()
        {
            // Runs before any DataModel access, so the XAML-defined content is loaded before the
            // model is read and assigned.
            InitializeComponent();
            DataModel.License_Engine = LicenseEngine;
            // LogProvider may be null; ThisLogger is then null and still goes into the aggregate
            // array.
            var ThisLogger = LogProvider?.CreateLogger(this.GetType());
            Logger = Framework.AggregateLoggerBuilderExtensions.Aggregate(new Framework.ILogger[] { Wizard.Logger, ThisLogger }).Build();
        }

        #endregion

        #region Handlers

        protected override System.Threading.Tasks.Task<bool> VerifyProjectHandlerAsync(UniversalMigrator.Wpf.UniversalWizard2EventArgs args)
        {
            // The returned bool is the outcome of creating the project database from the current
            // model.
            return CreateProjectDatabaseAsync(args, Logger, DataModel);
        }

        protected override System.Threading.Tasks.Task<bool> VerifyTargetHandlerAsync(UniversalMigrator.Wpf.UniversalWizard2EventArgs args)
        {
            // Passes the authorization model so that the API clients set up during sign-in are the
            // ones verified.
            return VerifyTargetApiClientsAsync(args, Logger, DataModel, DataModel.Authorization);
        }

        protected override System.Threading.Tasks.Task<bool> ExecuteHandlerAsync(UniversalMigrator.Wpf.UniversalWizard2EventArgs args)
        {
            // ToOptions is called at execution time, so options reflect the model as it is when
            // the run starts.
            return base.ExecuteHandlerAsync(args, Logger, DataModel.ToOptions());
        }

        #endregion

        #region Authentication

        /// <summary>
        /// Browser sign-in enables only the browser agent and the permission set; the URL invoker
        /// comes from the authorization model.
        /// </summary>
        async void StartBrowserAuthentication(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
			var Options = new UniversalMigrator.Extract.DropBox.MigrationEngineOptions()
			{
				License_Engine = DataModel.License_Engine,
                Authorization_Browser = new UniversalMigrator.Agents.Authorization_Browser()
				{
					Enabled = true,
					UrlInvoker = DataModel.Authorization.GetUrlInvoker_Browser(),
				},
				Authorization_Permissions = new UniversalMigrator.Agents.Authorization_PermissionSet<UniversalMigrator.Common.DropBox.ApplicationPermissionSet>()
				{
					Enabled = true,
					Value = DataModel.Authorization.PermissionSet,
				},
			};
			await StartAuthenticationAsync(sender, e, Options).ContinueOnThisThread(System.Threading.Tasks.ConfigureAwaitOptions.None);
        }

        /// <summary>
        /// Same shape as the browser handler, but enables the access-token agent with the token
        /// values from the model instead.
        /// </summary>
        async void StartAccessTokenAuthentication(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
			var Options = new UniversalMigrator.Extract.DropBox.MigrationEngineOptions()
			{
				License_Engine = DataModel.License_Engine,
                Authorization_AccessTokens = new UniversalMigrator.Agents.Authorization_AccessTokens<System.String>()
				{
					Enabled = true,
					Value = DataModel.Authorization.LoginMode_IsAccessToken_Values(),
				},
				Authorization_Permissions = new UniversalMigrator.Agents.Authorization_PermissionSet<UniversalMigrator.Common.DropBox.ApplicationPermissionSet>()
				{
					Enabled = true,
					Value = DataModel.Authorization.PermissionSet,
				},
			};
			await StartAuthenticationAsync(sender, e, Options).ContinueOnThisThread(System.Threading.Tasks.ConfigureAwaitOptions.None);
        }

        async System.Threading.Tasks.Task StartAuthenticationAsync(object sender, System.Windows.RoutedEventArgs e, MigrationEngineOptions Options)
        {
            // ApiClient fixes the client type; the wizard, model and authorization model all go to
            // the base flow.
            await StartAuthenticationAsync<ApiClient>(sender, e, Logger, Options, DataModel, DataModel.Authorization, Wizard).DefaultAwait();
        }

        protected override async System.Threading.Tasks.Task AfterAuthenticationAsync<TApiClient>(object sender, System.Windows.RoutedEventArgs e, Framework.ILogger Logger, UniversalMigrator.Engine.MigrationEngineOptionsBase Options, UniversalMigrator.Wpf.MigrationDataModel DataModel, UniversalMigrator.Wpf.AuthenticationDataModel<TApiClient> Authorization, System.Collections.Immutable.ImmutableArray<object> Values)
        {
            // Base post-authentication handling completes before the host is activated.
            await base.AfterAuthenticationAsync(sender, e, Logger, Options, DataModel, Authorization, Values).DefaultAwait(System.Threading.Tasks.ConfigureAwaitOptions.None);
            // Dispatcher.InvokeAsync runs the activation on this control's UI thread, whatever
            // thread the previous await resumed on.
            await Dispatcher.InvokeAsync(
                () =>
                {
                    this.ActivateAndBringToFront();
                }
            ).Task.DefaultAwait(System.Threading.Tasks.ConfigureAwaitOptions.None);
        }

        protected void StopAuthenticating(object sender, System.Windows.RoutedEventArgs e)
        {
            // Marking the event handled stops it from routing further.
            e.Handled = true;
            // With no current task controller, the null-conditional call does nothing.
            Wizard.CurrentTaskController?.Cancel();
        }

        #endregion

    }
}
