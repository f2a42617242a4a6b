using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Engine;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Inject.NetDocuments.Wpf;

/// <summary>
/// The NetDocuments injector's tab: signs in, lets the cabinet be chosen and runs the injector with
/// the model's options, as the extractor's host does.
/// </summary>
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

	/// <summary>
	/// The injector reads a project that an extractor has filled, so the database must exist.
	/// </summary>
	protected override Task<bool> VerifyProjectHandlerAsync(UniversalWizard2EventArgs args) => VerifyProjectDatabaseAsync(args, Logger, DataModel);

	protected override Task<bool> VerifyTargetHandlerAsync(UniversalWizard2EventArgs args) => VerifyTargetApiClientsAsync<ApiClient>(args, Logger, DataModel, DataModel.Authorization);

	protected override Task<bool> ExecuteHandlerAsync(UniversalWizard2EventArgs args) => ExecuteHandlerAsync(args, Logger, DataModel.ToOptions());

	private async void StartBrowserAuthentication(object sender, ExecutedRoutedEventArgs e)
		=> await StartAuthenticationAsync(sender, e, new MigrationEngineOptions
		{
			License_Engine = DataModel.License_Engine,
			Authorization_Shard = new Authorization_Shard<Shard> { Enabled = true, Value = DataModel.Authorization.Shard },
			Authorization_Browser = new Authorization_Browser { Enabled = true, UrlInvoker = DataModel.Authorization.GetUrlInvoker_Browser() },
		}).ContinueOnThisThread();

	private async void StartBotClickerAuthentication(object sender, ExecutedRoutedEventArgs e)
		=> await StartAuthenticationAsync(sender, e, new MigrationEngineOptions
		{
			License_Engine = DataModel.License_Engine,
			Authorization_Shard = new Authorization_Shard<Shard> { Enabled = true, Value = DataModel.Authorization.Shard },
			Authorization_UrlInvoker_CachePath = DataModel.Authorization.IAuthorization_UrlInvoker_CachePath_BotClicker(),
			Authorization_BotClicker = new Authorization_BotClicker { Enabled = true },
		}).ContinueOnThisThread();

	private async void StartAccessTokenAuthentication(object sender, ExecutedRoutedEventArgs e)
		=> await StartAuthenticationAsync(sender, e, new MigrationEngineOptions
		{
			License_Engine = DataModel.License_Engine,
			Authorization_Shard = new Authorization_Shard<Shard> { Enabled = true, Value = DataModel.Authorization.Shard },
			Authorization_AccessTokens = new Authorization_AccessTokens { Enabled = true, Value = DataModel.Authorization.LoginMode_IsAccessToken_Values() },
		}).ContinueOnThisThread();

	private Task StartAuthenticationAsync(object sender, RoutedEventArgs e, MigrationEngineOptions Options)
		=> StartAuthenticationAsync<ApiClient>(sender, e, Logger, Options, DataModel, DataModel.Authorization, Wizard);

	/// <summary>
	/// After a sign-in the cabinets that every client can see are offered; the chosen one is kept
	/// when it is among them, else the first is chosen.
	/// </summary>
	protected override async Task AfterAuthenticationAsync<TApiClient>(object sender, RoutedEventArgs e, ILogger Logger, MigrationEngineOptionsBase Options, MigrationDataModel DataModel, AuthenticationDataModel<TApiClient> Authorization, ImmutableArray<object?> Values)
	{
		await base.AfterAuthenticationAsync(sender, e, Logger, Options, DataModel, Authorization, Values).ContinueOnThisThread();

		var Cabinets = Values.OfType<ScopeResolverAgentResults>().SelectMany(x => x.All).ToList();

		await Dispatcher.InvokeAsync(() =>
		{
			if (DataModel is MigrationEngineModel Model)
			{
				var Old = Model.Authorization_Cabinet_Selected;
				Model.Authorization_Cabinet_Options.Clear();
				Model.Authorization_Cabinet_Options.Add(Cabinets);
				Model.Authorization_Cabinet_Selected = Cabinets.FirstOrDefault(x => x.Id == Old?.Id) ?? Cabinets.FirstOrDefault();
			}
		});
	}

	/// <summary>
	/// Cancels the sign-in the wizard is running, if any.
	/// </summary>
	private void StopAuthenticating(object sender, RoutedEventArgs e)
	{
		e.Handled = true;
		Wizard.CurrentTaskController?.Cancel();
	}
}
