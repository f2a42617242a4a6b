using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Framework;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Utilities.DataValidation.Wpf;

/// <summary>
/// The data validation tab: checks the project database, then audits it and shows the report.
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

	/// <summary>
	/// Shows the view as loading, hands it the report when it arrives, and stops it however the run
	/// ends.
	/// </summary>
	protected override async Task<bool> ExecuteHandlerAsync(UniversalWizard2EventArgs args)
	{
		try
		{
			await Dispatcher.InvokeAsync(() => DataValidation.Reset(), DispatcherPriority.Background);

			await foreach (var Item in DataModel.ToOptions().InvokeAsync(Logger, args.Token))
			{
				if (Item is DataValidationReport Report)
					await Dispatcher.InvokeAsync(() => DataValidation.SetResult(Report), DispatcherPriority.Background);
			}

			return true;
		}
		finally
		{
			await Dispatcher.InvokeAsync(() => DataValidation.Stop(), DispatcherPriority.Background);
		}
	}
}
