using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Framework;
using UniversalMigrator.Common.Sharepoint.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Sharepoint.Wpf;

public partial class MigrationEngineHost : MigrationEngineHostBase, IDataModelGet<MigrationEngineModel>
{
	/// <summary>
	/// The control's data context, created on first use.
	/// </summary>
	public MigrationEngineModel DataModel => IDataModelExtensions.DataModel<MigrationEngineModel>(this);

	protected ILogger Logger { get; }

	public MigrationEngineHost(LogProvider LogProvider, LicenseEngine LicenseEngine)
	{
		// DataModel and Wizard come from the XAML, so the component is initialized first.
		InitializeComponent();
		DataModel.License_Engine = LicenseEngine;
		var ThisLogger = LogProvider?.CreateLogger(GetType());
		Logger = AggregateLoggerBuilderExtensions.Aggregate([Wizard.Logger, ThisLogger]).Build();
	}

	protected override Task<bool> VerifyProjectHandlerAsync(UniversalWizard2EventArgs args) => CreateProjectDatabaseAsync(args, Logger, DataModel);

	/// <summary>
	/// The source is reached through the API clients of an earlier sign-in.
	/// </summary>
	protected override Task<bool> VerifyTargetHandlerAsync(UniversalWizard2EventArgs args) => VerifyTargetApiClientsAsync(args, Logger, DataModel, DataModel.Authorization);

	protected override Task<bool> ExecuteHandlerAsync(UniversalWizard2EventArgs args) => ExecuteHandlerAsync(args, Logger, DataModel.ToOptions());

	/// <summary>
	/// Signs in through the browser; the run also lists the document libraries the sign-in can see.
	/// </summary>
	private async void StartBrowserAuthentication(object sender, RoutedEventArgs e)
	{
		var Options = new MigrationEngineOptions
		{
			License_Engine = DataModel.License_Engine,
			Authorization_UrlInvoker_CachePath = DataModel.Authorization.IAuthorization_UrlInvoker_CachePath_BotClicker(),
			Authorization_BotClicker = new() { Enabled = true },
		};
		await StartAuthenticationAsync(sender, e, Logger, Options, DataModel, DataModel.Authorization, Wizard);
	}

	private void StopAuthenticating(object sender, RoutedEventArgs e) => StopAuthenticating(sender, e, DataModel.Authorization);

	/// <summary>
	/// Offers the document libraries that the sign-in's scope resolver found; earlier ticks are kept.
	/// </summary>
	protected override async Task AfterAuthenticationAsync<TApiClient>(object sender, RoutedEventArgs e, ILogger Logger, MigrationEngineOptionsBase Options, MigrationDataModel DataModel, AuthenticationDataModel<TApiClient> Authorization, ImmutableArray<object> Values)
	{
		await base.AfterAuthenticationAsync(sender, e, Logger, Options, DataModel, Authorization, Values).ContinueOnThisThread();
		var Lists = Values.OfType<ScopeResolverAgentResults>().SelectMany(x => x.All).DistinctBy(x => x.Id).ToList();
		// The list collection is bound to the form, so it is changed on the dispatcher thread.
		await Dispatcher.InvokeAsync(() => this.DataModel.Authorization_Scope_Lists_Set(Lists));
	}
}
