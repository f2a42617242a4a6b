/*
 * Hosts a link-validation run inside a wizard UI. The constructor passes the license engine to the
 * data model and combines the wizard's logger with an optional provider logger. Project
 * verification defers to a database check, and target verification always succeeds. Execution
 * builds options from the model, streams events from them and posts each metric result to the UI
 * thread. The display is reset before streaming and stopped in a finally block, so it also stops
 * when the run throws or is cancelled.
 */
using Framework;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using UniversalMigrator;
using UniversalMigrator.Utilities.LinkValidation;
using UniversalMigrator.Utilities.LinkValidation.Agents;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Utilities.LinkValidation.Wpf;

/// <summary>
/// Interaction logic for MigrationEngineHost.xaml
/// </summary>
public partial class MigrationEngineHost : UniversalMigrator.Wpf.MigrationEngineHostBase, IDataModelGet<MigrationEngineModel>
{

	public MigrationEngineModel DataModel => IDataModelExtensions.DataModel<MigrationEngineModel>(this);

	protected ILogger Logger { get; }


	public MigrationEngineHost(LogProvider LogProvider, UniversalMigrator.Licensing.LicenseEngine LicenseEngine)
	{
		InitializeComponent();

		DataModel.License_Engine = LicenseEngine;

		// LogProvider may be null, in which case the second array entry is null before the entries
		// are aggregated into one logger.
		Logger = new ILogger[] 
		{ 
			this.Wizard.Logger,
			LogProvider?.CreateLogger(GetType())

		}.Aggregate().Build();
	}

	protected override Task<bool> VerifyProjectHandlerAsync(UniversalWizard2EventArgs args) =>
		VerifyProjectDatabaseAsync(args, this.Logger, this.DataModel);

	protected override  Task<bool> VerifyTargetHandlerAsync(UniversalWizard2EventArgs args) =>
		Task.FromResult(true);

	protected override async Task<bool> ExecuteHandlerAsync(UniversalWizard2EventArgs args)
	{
		try
		{
			// Initialize.
			await Dispatcher.InvokeAsync(delegate
			{
				this.LinkValidation.Reset();
			}, DispatcherPriority.Background);

			// Only MetricResult events reach the display; any other event type is skipped.
			// args.Token lets the wizard cancel the stream.
			await foreach (var Event in DataModel.ToOptions().InvokeAsync(this.Logger, args.Token))
			{
				if (Event is UniversalMigrator.Utilities.LinkValidation.Agents.MetricResult Result)
				{
					await Dispatcher.InvokeAsync(delegate
					{
						this.LinkValidation.SetResult(Result);
					}, DispatcherPriority.Background);
				}
			}
			return true;
		}
		finally
		{
			await Dispatcher.InvokeAsync(delegate
			{
				this.LinkValidation.Stop();
			}, DispatcherPriority.Background);
		}
	}
}

public class MigrationEngineModel : InjectorDataModel
{
	protected override string AppName => "Link Validation";

	/// <summary>
	/// Each call creates a new options object, copying the license engine and the values returned
	/// by the model's extension helpers.
	/// </summary>
	public MigrationEngineOptions ToOptions() => new MigrationEngineOptions()
	{
		License_Engine = this.License_Engine,
		Include_OutputLog_CachePath = this.IInclude_OutputLog_CachePath(),
		Project_Create = this.IProject_Create(),
		Project_Database = this.IProject_Database(),
	};
}
