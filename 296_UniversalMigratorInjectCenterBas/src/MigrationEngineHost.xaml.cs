using System.Threading.Tasks;
using System.Windows;
using Framework;
using UniversalMigrator.Licensing;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Inject.CenterBase.Wpf
{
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

		/// <summary>
		/// The target is the signed-in service; the run itself reports a failed sign-in.
		/// </summary>
		protected override Task<bool> VerifyTargetHandlerAsync(UniversalWizard2EventArgs args) => AlwaysTrueAsync(args, Logger, DataModel);

		/// <summary>
		/// The options are built when the run starts, so every change made in the wizard counts.
		/// </summary>
		protected override Task<bool> ExecuteHandlerAsync(UniversalWizard2EventArgs args) => ExecuteHandlerAsync(args, Logger, DataModel.ToOptions());
	}
}
