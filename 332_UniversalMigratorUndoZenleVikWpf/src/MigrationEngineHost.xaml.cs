using System.Threading.Tasks;
using System.Windows;
using Framework;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Undo.ZenleVik.Wpf;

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

	/// <summary>
	/// The undo reads a project that an injection has filled, so the database must exist.
	/// </summary>
	protected override Task<bool> VerifyProjectHandlerAsync(UniversalWizard2EventArgs args) => VerifyProjectDatabaseAsync(args, Logger, DataModel);

	/// <summary>
	/// The target is reached through the API clients of an earlier sign-in.
	/// </summary>
	protected override Task<bool> VerifyTargetHandlerAsync(UniversalWizard2EventArgs args) => VerifyTargetApiClientsAsync(args, Logger, DataModel, DataModel.Authorization);

	protected override Task<bool> ExecuteHandlerAsync(UniversalWizard2EventArgs args) => ExecuteHandlerAsync(args, Logger, DataModel.ToOptions());

	/// <summary>
	/// Signs in through the browser on the chosen shard.
	/// </summary>
	private async void StartAuthentication(object sender, RoutedEventArgs e)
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
