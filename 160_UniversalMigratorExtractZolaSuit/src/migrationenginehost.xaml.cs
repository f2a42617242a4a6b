/*
 * Hosts the Zola Suite migration engine inside the wizard. The constructor loads the layout,
 * stores the license engine on the data model and builds a logger combining the wizard's and this
 * host's. The verify, execute and authentication overrides then forward that logger and the data
 * model to the base class handlers. Execution options come from the data model, while the
 * authentication handler assembles its own.
 */
using System;
using System.Net.Http;
using System.Security.Policy;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Framework;
using Framework.Connections;
using PostSharp.Patterns.Model;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Data;
using UniversalMigrator.Engine;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.ZolaSuite.Wpf
{
	public partial class MigrationEngineHost
			: MigrationEngineHostBase, IDataModelGet<MigrationEngineModel>
	{
		public MigrationEngineModel DataModel => IDataModelExtensions.DataModel<MigrationEngineModel>(this);

		protected ILogger Logger { get; }

		public MigrationEngineHost(
			LogProvider LogProvider,
			Licensing.LicenseEngine LicenseEngine)
		{
			InitializeComponent();

			// Stored here because the authentication options later read the license engine back
			// from the data model.
			this.DataModel.License_Engine = LicenseEngine;

			ILogger HostLogger = LogProvider
					?.CreateLogger(GetType());

			Logger = new ILogger[] { Wizard.Logger, HostLogger }
					.Aggregate()
					.Build();
		}

		protected override Task<bool> VerifyProjectHandlerAsync(
			UniversalWizard2EventArgs args) =>
			CreateProjectDatabaseAsync(args, Logger, DataModel);

		protected override Task<bool> VerifyTargetHandlerAsync(
			UniversalWizard2EventArgs args) => VerifyTargetApiClientsAsync(
					args, Logger, DataModel, DataModel.Authorization);

		protected override Task<bool> ExecuteHandlerAsync(
			UniversalWizard2EventArgs args) => base.ExecuteHandlerAsync(
					args, Logger, DataModel.ToOptions());

		/// <summary>
		/// Builds options that turn on shard authorization with the model's shard value and
		/// BotClicker authorization, and uses the BotClicker cache path from the authorization
		/// settings.
		/// </summary>
		private async void StartBotClickerAuthentication(
				object sender, ExecutedRoutedEventArgs e) =>
				await StartAuthenticationAsync(sender, e,
						new MigrationEngineOptions()
						{
							License_Engine = DataModel.License_Engine,
							Authorization_Shard = new()
							{
								Enabled = true,
								Value = DataModel.Authorization.Shard
							},
							Authorization_UrlInvoker_CachePath = 
									DataModel.Authorization.IAuthorization_UrlInvoker_CachePath_BotClicker(),
							Authorization_BotClicker = new()
							{
								Enabled = true
							}
						});

		private async Task StartAuthenticationAsync(object sender, RoutedEventArgs e,
				MigrationEngineOptions Options) =>
				await base.StartAuthenticationAsync(sender, e,
						Logger,
						Options, DataModel, DataModel.Authorization, Wizard);

		protected void StopAuthenticating(object sender, RoutedEventArgs e)
		{
			e.Handled = true;

			// Does nothing when no task is running.
			Wizard.CurrentTaskController?.Cancel();
		}
	}
}
