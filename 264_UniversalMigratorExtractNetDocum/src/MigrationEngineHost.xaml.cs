/*
 * WPF code-behind for the extraction wizard's migration engine host, which routes the wizard's
 * project check, target check and execute steps to base-class helpers, sharing one logger and one
 * data model. Three command handlers each build options that enable the shard plus one sign-in
 * mode and hand them to a shared generic authentication routine. After sign-in, the cabinet
 * drop-down is rebuilt on the UI thread and the earlier choice is kept where possible. The license
 * engine must be on the data model before anything calls ToOptions.
 */
using Framework;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Engine;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;
using static Framework.Camelsnake;
using static UniversalMigrator.Engine.ConnectivityExceptionHandling;

namespace UniversalMigrator.Extract.NetDocuments.Wpf;

public partial class MigrationEngineHost
    : MigrationEngineHostBase
    , IDataModelGet<MigrationEngineModel>
{
	/// <summary>
	/// Looked up through the extension method on every access, not stored in a field.
	/// </summary>
	public MigrationEngineModel DataModel => IDataModelExtensions.DataModel<MigrationEngineModel>(this);

	protected ILogger Logger
	{
		get;
	}
	public MigrationEngineHost(LogProvider? LogProvider, LicenseEngine LicenseEngine)
	{
		InitializeComponent();

		// This is important because it is used to obtain options in some calls (ToOptions) so it is not yet set:
		this.DataModel.License_Engine = LicenseEngine;

		// Configure the logger:
		Logger = new[] { Wizard.Logger, LogProvider?.CreateLogger(this.GetType()) }
			.Aggregate()
			.Build()
			;
	}

	protected override Task<bool> VerifyProjectHandlerAsync(UniversalWizard2EventArgs args)
	{
		return CreateProjectDatabaseAsync(args, Logger, this.DataModel);
	}

	protected override Task<bool> VerifyTargetHandlerAsync(UniversalWizard2EventArgs args)
	{
		// Checks the target with the ApiClient type and the sign-in settings held in
		// DataModel.Authorization.
		return VerifyTargetApiClientsAsync<ApiClient>(args, Logger, this.DataModel, this.DataModel.Authorization);
	}
	protected override Task<bool> ExecuteHandlerAsync(UniversalWizard2EventArgs args)
	{
		// Options are taken from the data model when the step runs, so they reflect the user's
		// latest edits.
		return base.ExecuteHandlerAsync(args, Logger, this.DataModel.ToOptions());
	}

	/// <summary>
	/// Async void because it is a routed command handler; the three Start handlers differ only in
	/// which sign-in block they enable.
	/// </summary>
	private async void StartBrowserAuthentication(object sender, ExecutedRoutedEventArgs e)
	{
		var Options = new MigrationEngineOptions
		{
			License_Engine = DataModel.License_Engine,

			Authorization_Shard = new Authorization_Shard<Shard>
			{
				Enabled = true,
				Value = DataModel.Authorization.Shard
			},
			Authorization_Browser = new Authorization_Browser
			{
				Enabled = true,
				UrlInvoker = DataModel.Authorization.GetUrlInvoker_Browser(),
			},
		};

		await StartAuthenticationAsync(sender, e, Options).ContinueOnThisThread();
	}
	private async void StartBotClickerAuthentication(object sender, ExecutedRoutedEventArgs e)
	{
		var Options = new MigrationEngineOptions
		{
			License_Engine = DataModel.License_Engine,

			Authorization_Shard = new Authorization_Shard<Shard>
			{
				Enabled = true,
				Value = DataModel.Authorization.Shard
			},
			Authorization_UrlInvoker_CachePath = DataModel.Authorization.IAuthorization_UrlInvoker_CachePath_BotClicker(),
			Authorization_BotClicker = new Authorization_BotClicker
			{
				Enabled = true
			},
		};

		await StartAuthenticationAsync(sender, e, Options).ContinueOnThisThread();
	}

	private async void StartAccessTokenAuthentication(object sender, ExecutedRoutedEventArgs e)
	{
		var Options = new MigrationEngineOptions
		{
			License_Engine = DataModel.License_Engine,

			Authorization_Shard = new Authorization_Shard<Shard>
			{
				Enabled = true,
				Value = DataModel.Authorization.Shard
			},
			Authorization_AccessTokens = new Authorization_AccessTokens
			{
				Enabled = true,
				Value = DataModel.Authorization.LoginMode_IsAccessToken_Values()
			},
		};

		await StartAuthenticationAsync(sender, e, Options).ContinueOnThisThread();
	}

	private async Task StartAuthenticationAsync(object sender, RoutedEventArgs e, MigrationEngineOptions Options)
	{
		await StartAuthenticationAsync<ApiClient>(
			sender,
			e,
			Logger,
			Options,
			DataModel,
			DataModel.Authorization,
			Wizard).ContinueOnThisThread();
	}

	/// <summary>
	/// Lets the base class finish first, then fills the cabinet list from the agent results in
	/// Values.
	/// </summary>
	protected override async Task AfterAuthenticationAsync<TApiClient>(
		object sender,
		RoutedEventArgs e,
		ILogger Logger,
		MigrationEngineOptionsBase Options,
		MigrationDataModel DataModel,
		AuthenticationDataModel<TApiClient> Authorization,
		ImmutableArray<object?> Values)
	{
		await base.AfterAuthenticationAsync(
			sender,
			e,
			Logger,
			Options,
			DataModel,
			Authorization,
			Values).ContinueOnThisThread();

		// Populate the drop-down with possible Cabinets:
		var Cabinets = Values
			.OfType<ScopeResolverAgentResults>()
			.SelectMany(x => x.All, (x, y) => y)
			.ToList();

		// Runs on the window's dispatcher because the cabinet collections are changed here and the
		// window is brought to the front.
		await Dispatcher.InvokeAsync(() =>
		{
			this.ActivateAndBringToFront();

			if (DataModel is MigrationEngineModel Model)
			{
				// Read before the list is cleared, so the earlier choice can be matched again.
				var Old = Model
					.Authorization_Cabinet_Selected;

				Model
					.Authorization_Cabinet_Options
					.Clear();

				Model
					.Authorization_Cabinet_Options
					.Add(Cabinets)
					;

				// If Old has Id 7 and a new cabinet has Id 7, that cabinet is picked; otherwise
				// the first cabinet is used, and with no cabinets the selection becomes null.
				var New = Cabinets
					.Where(x => x.Id == Old?.Id)
					.FirstOrDefault()
					??
					Cabinets
					.FirstOrDefault()
					;

				Model
					.Authorization_Cabinet_Selected = New;
			}
		});
	}

	protected void StopAuthenticating(object sender, RoutedEventArgs e)
	{
		// Marks the event handled so it does not bubble on; when no task is running, the
		// null-conditional call does nothing.
		e.Handled = true;

		Wizard
			.CurrentTaskController
			?.Cancel();
	}
}
