using System.Threading.Tasks;
using System.Windows;
using Framework;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Transform.DocumentFile_To_Communication.Wpf;

/// <summary>
/// The transform's tab: checks the project database, then runs the conversion over it.
/// </summary>
public partial class MigrationEngineHost : MigrationEngineHostBase, IDataModelGet<MigrationEngineModel>
{
	public MigrationEngineModel DataModel => IDataModelExtensions.DataModel<MigrationEngineModel>(this);

	protected ILogger Logger { get; }

	public MigrationEngineHost(LogProvider LogProvider, LicenseEngine LicenseEngine)
	{
		InitializeComponent();
		DataModel.License_Engine = LicenseEngine;
		// With no LogProvider only the wizard's log receives entries; the null is dropped.
		Logger = new ILogger[] { Wizard.Logger, LogProvider?.CreateLogger(GetType()) }.Aggregate().Build();
	}

	protected override Task<bool> VerifyProjectHandlerAsync(UniversalWizard2EventArgs args) => VerifyProjectDatabaseAsync(args, Logger, DataModel);

	protected override Task<bool> VerifyTargetHandlerAsync(UniversalWizard2EventArgs args) => Task.FromResult(true);

	protected override async Task<bool> ExecuteHandlerAsync(UniversalWizard2EventArgs args)
	{
		await foreach (var Item in DataModel.ToOptions().InvokeAsync(Logger, args.Token))
		{
		}

		return true;
	}
}
