/*
 * Hosts the Clio extraction wizard as a WPF window: it builds one aggregate logger, hands the
 * wizard's verify and execute steps to base-class helpers, and starts authentication in one of
 * five login modes. Each login command builds a MigrationEngineOptions value that carries the
 * license engine and the data model's shard, then adds that mode's authorization setting before
 * awaiting the shared StartAuthenticationAsync. When authentication finishes, the window is
 * brought to the front on its dispatcher. StopAuthenticating cancels whatever task the wizard is
 * running.
 */
using System.Collections.Immutable;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Framework;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http.Uris;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Clio;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Clio.Wpf
{
	public partial class MigrationEngineHost
		: MigrationEngineHostBase
		, System.Windows.IDataModelGet<MigrationEngineModel>
	{
		public MigrationEngineModel DataModel
		{
			// The model is looked up through IDataModelExtensions on each read rather than held in
			// a field of this class.
			get { return IDataModelExtensions.DataModel<MigrationEngineModel>(this); }
		}

		protected ILogger Logger { get; }

		public MigrationEngineHost(LogProvider LogProvider, LicenseEngine LicenseEngine)
		{
			// InitializeComponent runs first because the lines after it read DataModel and
			// this.Wizard.
			this.InitializeComponent();
			this.DataModel.License_Engine = LicenseEngine;

			// Logger0 is null when LogProvider is null, and that null is still placed in the array
			// given to Aggregate.
			ILogger Logger0 = LogProvider?.CreateLogger(this.GetType(), null, LogFactoryIsolation.ByRequest);
			// The wizard's own logger and the per-type logger are combined, so messages written
			// through Logger go to both.
			this.Logger = Framework.AggregateLoggerBuilderExtensions.Aggregate(new[]{ this.Wizard.Logger, Logger0 }).Build();
		}

		protected override Task< bool > VerifyProjectHandlerAsync(UniversalWizard2EventArgs args)
		{
			// Project verification is handed to CreateProjectDatabaseAsync with this window's
			// logger and model.
			return CreateProjectDatabaseAsync(args, this.Logger, this.DataModel);
		}

		protected override Task< bool > VerifyTargetHandlerAsync(UniversalWizard2EventArgs args)
		{
			// CachedApiClient fixes the client type used to verify the target against the model's
			// Authorization settings.
			return VerifyTargetApiClientsAsync<CachedApiClient>(args, this.Logger, this.DataModel, this.DataModel.Authorization);
		}
		
		protected
		override
		Task< bool >
		ExecuteHandlerAsync(UniversalWizard2EventArgs args)
		{
			// The model is turned into options at execution time, so edits made earlier in the
			// wizard are included.
			return base.ExecuteHandlerAsync(args, this.Logger, this.DataModel.ToOptions());
		}

		private
		async
		void
		StartBrowserAuthentication(
			object sender,
			ExecutedRoutedEventArgs e
		)
		{
			// The license engine is set first, so each login mode passes the same license along
			// with its settings.
			MigrationEngineOptions Options = new MigrationEngineOptions{ License_Engine = this.DataModel.License_Engine };
			// Options is a record updated with `with`, so each line makes a new copy and reassigns
			// it rather than changing the old one.
			Options = Options with { Authorization_Shard = new Authorization_Shard<Shard>{ Enabled = true, Value = this.DataModel.Authorization.Shard } };
			Options = Options with { Authorization_Browser = new Authorization_Browser{ Enabled = true, UrlInvoker = this.DataModel.Authorization.GetUrlInvoker_Browser() } };
			await this.StartAuthenticationAsync(sender, e, Options)
				.ContinueOnThisThread()
				;
		}

		private
		async
		void
		StartAccessTokenAuthentication(
			object sender,
			ExecutedRoutedEventArgs e
		)
		{
			MigrationEngineOptions Options = new MigrationEngineOptions{ License_Engine = this.DataModel.License_Engine };
			Options = Options with { Authorization_Shard = new Authorization_Shard<Shard>{ Enabled = true, Value = this.DataModel.Authorization.Shard } };
			Options = Options with { Authorization_AccessTokens = new Authorization_AccessTokens{ Enabled = true, Value = this.DataModel.Authorization.LoginMode_IsAccessToken_Values() } };
			await this.StartAuthenticationAsync(sender, e, Options)
				.ContinueOnThisThread()
				;
		}

		private
		async
		void
		StartRefreshTokenAuthentication(
			object sender,
			ExecutedRoutedEventArgs e
		)
		{
			MigrationEngineOptions Options = new MigrationEngineOptions{ License_Engine = this.DataModel.License_Engine };
			Options = Options with { Authorization_Shard = new Authorization_Shard<Shard>{ Enabled = true, Value = this.DataModel.Authorization.Shard } };
			Options = Options with { Authorization_RefreshTokens = new Authorization_RefreshTokens{ Enabled = true, Value = this.DataModel.Authorization.LoginMode_IsRefreshToken_Values() } };
			await this.StartAuthenticationAsync(sender, e, Options)
				.ContinueOnThisThread()
				;
		}

		private
		async
		void
		StartBotClickerAuthentication(
			object sender,
			ExecutedRoutedEventArgs e
		)
		{
			MigrationEngineOptions Options = new MigrationEngineOptions{ License_Engine = this.DataModel.License_Engine };
			Options = Options with { Authorization_Shard = new Authorization_Shard<Shard>{ Enabled = true, Value = this.DataModel.Authorization.Shard } };
			// Bot-clicker mode gives a URL-invoker cache path and an enabled flag, but no
			// credential values.
			Options = Options with { Authorization_UrlInvoker_CachePath = this.DataModel.Authorization.IAuthorization_UrlInvoker_CachePath_BotClicker() };
			Options = Options with { Authorization_BotClicker = new Authorization_BotClicker{ Enabled = true } };
			await this.StartAuthenticationAsync(sender, e, Options)
				.ContinueOnThisThread()
				;
		}

		private
		async
		void
		StartSessionTokenAuthentication(
			object sender,
			ExecutedRoutedEventArgs e
		)
		{
			MigrationEngineOptions Options = new MigrationEngineOptions{ License_Engine = this.DataModel.License_Engine };
			Options = Options with { Authorization_Shard = new Authorization_Shard<Shard>{ Enabled = true, Value = this.DataModel.Authorization.Shard } };
			Options = Options with { Authorization_SessionTokens = new Authorization_SessionTokens{ Enabled = true, Value = this.DataModel.Authorization.LoginMode_IsSessionToken_Values() } };
			await this.StartAuthenticationAsync(sender, e, Options)
				.ContinueOnThisThread()
				;
		}

		private
		async
		Task
		StartAuthenticationAsync(
			object sender,
			RoutedEventArgs e,
			MigrationEngineOptions Options
		)
		{
			// All five login handlers end here, which passes the shared logger, model,
			// Authorization and Wizard to the generic base method.
			await base.StartAuthenticationAsync<CachedApiClient>(sender, e, Logger, Options, this.DataModel, this.DataModel.Authorization, this.Wizard).DefaultAwait();
		}

		protected
		override
		async
		Task
		AfterAuthenticationAsync<TApiClient>(
			object sender,
			RoutedEventArgs e,
			ILogger Logger,
			MigrationEngineOptionsBase Options,
			MigrationDataModel DataModel,
			AuthenticationDataModel<TApiClient> Authorization,
			ImmutableArray<object> Values
		)
		{
			await base.AfterAuthenticationAsync(sender, e, Logger, Options, DataModel, Authorization, Values).DefaultAwait();
			// The call goes through the Dispatcher so the window is activated on its UI thread,
			// whatever thread the previous await resumed on.
			await this.Dispatcher.InvokeAsync(()=>this.ActivateAndBringToFront()).Task.DefaultAwait();
		}
		
		protected void StopAuthenticating(object sender, RoutedEventArgs e)
		{
			// Marking the event handled stops the routed event from bubbling further.
			e.Handled = true;
			// If no task controller is current, the null-conditional call does nothing.
			this.Wizard.CurrentTaskController?.Cancel();
		}
	}
}
