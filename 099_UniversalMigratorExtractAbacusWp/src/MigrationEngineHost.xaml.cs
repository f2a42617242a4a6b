using System.Threading.Tasks;
using System.Windows;
using Framework;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Abacus.Wpf;

/// <summary>
/// The Abacus screen: the wizard's project, source database and run pages over the model.
/// </summary>
public partial class MigrationEngineHost : MigrationEngineHostBase, IDataModelGet<MigrationEngineModel>
{
	public MigrationEngineModel DataModel => IDataModelExtensions.DataModel<MigrationEngineModel>(this);

	protected ILogger Logger { get; }

	public MigrationEngineHost(LogProvider LogProvider, LicenseEngine LicenseEngine)
	{
		InitializeComponent();
		DataModel.License_Engine = LicenseEngine;
		Logger = AggregateLoggerBuilderExtensions.Aggregate([Wizard.Logger, LogProvider?.CreateLogger(GetType())]).Build();
	}

	protected override Task<bool> VerifyProjectHandlerAsync(UniversalWizard2EventArgs args) => CreateProjectDatabaseAsync(args, Logger, DataModel);

	/// <summary>
	/// The source is the Abacus database that the screen connects to.
	/// </summary>
	protected override Task<bool> VerifyTargetHandlerAsync(UniversalWizard2EventArgs args) => VerifyTargetDatabaseAsync(args, Logger, DataModel);

	/// <summary>
	/// The options are built when the run starts, so every change made in the wizard counts.
	/// </summary>
	protected override Task<bool> ExecuteHandlerAsync(UniversalWizard2EventArgs args) => ExecuteHandlerAsync(args, Logger, DataModel.ToOptions());
}
