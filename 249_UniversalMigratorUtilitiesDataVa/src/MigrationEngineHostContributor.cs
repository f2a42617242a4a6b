using System.Threading.Tasks;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using UniversalMigrator.Engine;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Utilities.DataValidation.Wpf;

/// <summary>
/// Once an extraction has filled a project database, audits its data and shows the report in a tab of
/// the run.
/// </summary>
internal class MigrationEngineHostContributor : MigrationEngineHostContributorBase
{
	public override long GetPriority() => Priority_DataValidation;

	public override async Task ExecuteAsync(MigrationEngineHostContributorArgs Args)
	{
		await Args.Next(Args);

		var Project = Args.Options.Project_Database;

		// Extraction runs only; the validation itself is an injector run, so it never checks itself.
		if (Args.Options is not ExtractorEngineOptionsBase || Project is null)
			return;

		var View = await Args.Host.Dispatcher.InvokeAsync(() =>
		{
			var View = new DataValidationView();
			View.Reset();
			Args.Args.Sender.Page_Execute_Extensions.Add(new RadTabItem { Header = "Data Validation", Content = View, IsSelected = true });
			return View;
		}).Task;

		try
		{
			var Options = new MigrationEngineOptions
			{
				License_Engine = Args.Options.License_Engine,
				License_Code = Args.Options.License_Code,
				Project_Database = Project,
			};

			await foreach (var Item in Options.InvokeAsync(Args.Logger, Args.Args.Token))
			{
				if (Item is DataValidationReport Result)
					await Args.Host.Dispatcher.InvokeAsync(() => View.SetResult(Result), DispatcherPriority.Background).Task;
			}
		}
		finally
		{
			await Args.Host.Dispatcher.InvokeAsync(() => View.Stop(), DispatcherPriority.Background).Task;
		}
	}
}
