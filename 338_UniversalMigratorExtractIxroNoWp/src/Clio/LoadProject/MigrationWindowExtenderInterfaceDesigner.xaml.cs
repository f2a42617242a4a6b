// Not in the repository: the load-project group of the IxroNo export from Clio, after the IxroNo
// import's (221): it signs in to Clio, lists the matters and sets the handler.
using System.Windows;
using CYNOVIA.Clio.Caching;
using UniversalMigrator.Common.IxroNo.Clio.Wpf.LoadProject;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Extract.IxroNo.Wpf;

namespace UniversalMigrator.Extract.IxroNo.Clio.Wpf.LoadProject;

[System.ComponentModel.DesignTimeVisible(false)]
[System.ComponentModel.ToolboxItem(false)]
public partial class MigrationWindowExtenderInterfaceDesigner : IDataModelGet<MainWindowModel>
{
	public MigrationWindowExtenderArgs Args { get; }

	public MainWindowModel DataModel { get; }

	public MigrationWindowExtenderInterfaceDesigner(MigrationWindowExtenderArgs Args)
	{
		InitializeComponent();
		DataModel = IDataModelExtensions.DataModel<MainWindowModel>(this);
		this.Args = Args;
	}

	/// <summary>
	/// The loaded matters become the window's sources; the handler exports them with the client
	/// that listed them.
	/// </summary>
	private static void CreateHandler(MigrationWindowExtenderArgs Args, CachedApiClient ApiClient, List<MatterJsonView> Items)
	{
		Args.SetMatters(Items);
		Args.SetMigrationHandler(new MigrationHandler { ApiClient = ApiClient });
	}

	private async void Project_Load_Click(object sender, RoutedEventArgs e)
	{
		await LoadProjectHelpers
			.Project_Load_Click(sender, e, this, DataModel, Args, CreateHandler)
			.ConfigureAwait(continueOnCapturedContext: true);
	}
}
