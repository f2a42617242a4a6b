// Not in the repository: the load-project group of the IxroNo export from NetDocuments, after the
// IxroNo import's (221): it signs in, lists the workspaces of the cabinet and sets the handler.
using System.Windows;
using UniversalMigrator.Common.IxroNo.NetDocuments.Wpf.LoadProject;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Extract.IxroNo.Wpf;

namespace UniversalMigrator.Extract.IxroNo.NetDocuments.Wpf.LoadProject;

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
	/// The loaded workspaces become the window's sources; the handler exports them with the
	/// connection that listed them.
	/// </summary>
	private static void CreateHandler(MigrationWindowExtenderArgs Args, GetConnectionWindowSettings Settings, List<MatterJsonView> Items)
	{
		Args.SetMatters(Items);
		Args.SetMigrationHandler(new MigrationHandler { Settings = Settings, ApiClient = Settings.ApiClient });
	}

	private async void Project_Load_Click(object sender, RoutedEventArgs e)
	{
		await LoadProjectHelpers
			.Project_Load_Click(sender, e, this, DataModel, Args, CreateHandler)
			.ConfigureAwait(continueOnCapturedContext: true);
	}
}
