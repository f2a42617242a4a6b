/*
 * Hosts the Box injector's wizard page. It builds the page's model and a combined logger, then
 * answers the wizard's verify-project, verify-target and execute steps through the base class
 * helpers. Two command handlers start sign-in, one through the browser and one with access tokens.
 * A third handler cancels the wizard's running task.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Box;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Inject.Box.Wpf;

public partial class MigrationEngineHost : MigrationEngineHostBase
{
	public MigrationEngineModel DataModel { get; }

	protected ILogger Logger { get; }

	public MigrationEngineHost(LogProvider LogProvider, LicenseEngine LicenseEngine)
	{
		InitializeComponent();
		// Runs after InitializeComponent, so the markup exists before the model is taken from this
		// control.
		DataModel = IDataModelExtensions.DataModel<MigrationEngineModel>(this);
		// Both sign-in handlers copy this license engine into the options they build.
		DataModel.License_Engine = LicenseEngine;
		// With no LogProvider only the wizard's log receives entries; the null is dropped.
		Logger = new ILogger[] { Wizard.Logger, LogProvider?.CreateLogger(GetType()) }.Aggregate().Build();
	}

	/// <summary>
	/// The injector reads a project that an extractor has filled, so the database must exist.
	/// </summary>
	protected override Task<bool> VerifyProjectHandlerAsync(UniversalWizard2EventArgs args) => VerifyProjectDatabaseAsync(args, Logger, DataModel);

	/// <summary>
	/// Checks the target by building ApiClient instances from the model's authorization settings.
	/// </summary>
	protected override Task<bool> VerifyTargetHandlerAsync(UniversalWizard2EventArgs args) => VerifyTargetApiClientsAsync<ApiClient>(args, Logger, DataModel, DataModel.Authorization);

	/// <summary>
	/// Options are built from the model at call time, so settings changed on the page before
	/// execution are used.
	/// </summary>
	protected override Task<bool> ExecuteHandlerAsync(UniversalWizard2EventArgs args) => ExecuteHandlerAsync(args, Logger, DataModel.ToOptions());

	/// <summary>
	/// As an event handler it is async void; it enables the shard and browser login and opens the
	/// page through the model's URL invoker.
	/// </summary>
	private async void StartBrowserAuthentication(object sender, ExecutedRoutedEventArgs e)
	{
		var Options = new MigrationEngineOptions
		{
			License_Engine = DataModel.License_Engine,
			Authorization_Shard = new Authorization_Shard<Shard>() { Enabled = true, Value = DataModel.Authorization.Shard },
			Authorization_Browser = new Authorization_Browser() { Enabled = true, UrlInvoker = DataModel.Authorization.GetUrlInvoker_Browser() },
		};
		await StartAuthenticationAsync<ApiClient>(sender, e, Logger, Options, DataModel, DataModel.Authorization, Wizard).ContinueOnThisThread();
	}

	/// <summary>
	/// Same as the browser handler, except that the login comes from the access-token values the
	/// model holds.
	/// </summary>
	private async void StartAccessTokenAuthentication(object sender, ExecutedRoutedEventArgs e)
	{
		var Options = new MigrationEngineOptions
		{
			License_Engine = DataModel.License_Engine,
			Authorization_Shard = new Authorization_Shard<Shard>() { Enabled = true, Value = DataModel.Authorization.Shard },
			Authorization_AccessTokens = new Authorization_AccessTokens() { Enabled = true, Value = DataModel.Authorization.LoginMode_IsAccessToken_Values() },
		};
		await StartAuthenticationAsync<ApiClient>(sender, e, Logger, Options, DataModel, DataModel.Authorization, Wizard).ContinueOnThisThread();
	}

	/// <summary>
	/// Cancels the sign-in the wizard is running, if any.
	/// </summary>
	private void StopAuthenticating(object sender, RoutedEventArgs e)
	{
		// Marks the routed event handled so it travels no further up the element tree; when no
		// task is running, the null check skips the cancel.
		e.Handled = true;
		Wizard.CurrentTaskController?.Cancel();
	}
}
