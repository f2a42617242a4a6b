using System.Threading.Tasks;
using System.Windows;
using Framework;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.IManage.Wpf;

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
	/// The source is the library's database, which must open.
	/// </summary>
	protected override Task<bool> VerifyTargetHandlerAsync(UniversalWizard2EventArgs args) => VerifyTargetDatabaseAsync(args, Logger, DataModel);

	protected override Task<bool> ExecuteHandlerAsync(UniversalWizard2EventArgs args) => ExecuteHandlerAsync(args, Logger, DataModel.ToOptions());
}
