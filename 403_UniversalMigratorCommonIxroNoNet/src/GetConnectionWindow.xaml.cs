using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Connectivity.NetDocuments.Wpf;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.IxroNo.NetDocuments.Wpf.LoadProject;

/// <summary>
/// The dialog that connects a load-project tab to NetDocuments: the user signs in on a region in
/// the browser, picks one of the cabinets and may filter the workspaces; OK gives the settings.
/// </summary>
public partial class GetConnectionWindow : Window
{
	public GetConnectionWindowModel Model { get; } = new();

	private LoginDataModel Login { get; } = new();

	public GetConnectionWindow()
	{
		InitializeComponent();
		DataContext = Model;
		ShardBox.ItemsSource = Shards.Production.All;
		ShardBox.SelectedItem = Login.Shard;
	}

	/// <summary>
	/// Shows the dialog over the control's window; the settings when the user chose a cabinet and
	/// pressed OK, null when the dialog was left.
	/// </summary>
	public static GetConnectionWindowSettings? GetConnection(DependencyObject Control, MainWindowModelBase DataModel)
	{
		var Dialog = new GetConnectionWindow { Owner = Window.GetWindow(Control) };
		return Dialog.ShowDialog() == true ? Dialog.Model.ToSettings() : null;
	}

	/// <summary>
	/// Signs in in the browser on the chosen region, then lists the cabinets and selects the first.
	/// </summary>
	private async void SignIn_Click(object sender, RoutedEventArgs e)
	{
		e.Handled = true;
		SignInButton.IsEnabled = false;
		Model.Project_IsLoading = true;
		try
		{
			var Shard = ShardBox.SelectedItem as Shard ?? Login.Shard;
			var ApiClient = await AuthenticationAgentHelpers.BrowserAuthenticationAsync(Framework.ILoggers.Null(), Shard, Login.GetUrlInvoker_Browser()!, MigrationEngineOptionDefaults.Authorization_Browser_Delay, CancellationToken.None).ContinueOnThisThread();
			Model.ApiClient = ApiClient;
			Model.Cabinets.Clear();
			if (ApiClient is not null)
			{
				Model.Cabinets.Add(await ApiClient.Cabinet.ListAsync().ContinueOnThisThread());
				Model.Wizard_Page_IsConfigure_DefaultSelections();
			}
		}
		finally
		{
			Model.Project_IsLoading = false;
			SignInButton.IsEnabled = true;
		}
	}

	private void Ok_Click(object sender, RoutedEventArgs e)
	{
		e.Handled = true;
		DialogResult = true;
	}
}
