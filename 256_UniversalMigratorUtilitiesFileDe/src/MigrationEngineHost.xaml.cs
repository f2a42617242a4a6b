// Not in the repository: the host of the file detector, written like the other utilities' hosts
// (320): the project is verified, and the run goes through the base host's execution.
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Framework;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Utilities.FileDetector.Wpf;

public partial class MigrationEngineHost : UniversalMigrator.Wpf.MigrationEngineHostBase, IDataModelGet<MigrationEngineModel>
{
	public MigrationEngineModel DataModel => IDataModelExtensions.DataModel<MigrationEngineModel>(this);

	protected ILogger Logger { get; }

	public MigrationEngineHost(LogProvider LogProvider, UniversalMigrator.Licensing.LicenseEngine LicenseEngine)
	{
		InitializeComponent();

		// Must follow InitializeComponent so DataModel is resolved against the initialized host.
		DataModel.License_Engine = LicenseEngine;

		Logger = new ILogger[]
		{
			this.Wizard.Logger,
			LogProvider?.CreateLogger(GetType())
		}.Aggregate().Build();
	}

	protected override Task<bool> VerifyProjectHandlerAsync(UniversalWizard2EventArgs args) =>
		VerifyProjectDatabaseAsync(args, this.Logger, this.DataModel);

	protected override Task<bool> VerifyTargetHandlerAsync(UniversalWizard2EventArgs args) =>
		Task.FromResult(true);

	protected override Task<bool> ExecuteHandlerAsync(UniversalWizard2EventArgs args) =>
		ExecuteHandlerAsync(args, this.Logger, DataModel.ToOptions());
}
