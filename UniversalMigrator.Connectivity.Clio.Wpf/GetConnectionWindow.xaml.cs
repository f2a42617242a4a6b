using System.Windows;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http.Uris;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Connectivity.Clio.Wpf;

/// <summary>
/// Not in the repository: the dialog that connects a load-project tab to Clio, written from its
/// callers: the user signs in on a region in the browser; OK gives the signed-in client.
/// </summary>
public partial class GetConnectionWindow : Window
{
	private LoginDataModel Login { get; } = new();

	private Framework.ILogger Logger { get; }

	private CachedApiClient? ApiClient { get; set; }

	public GetConnectionWindow(Framework.ILogger Logger)
	{
		this.Logger = Logger;
		InitializeComponent();
		ShardBox.ItemsSource = Shards.All;
		ShardBox.SelectedItem = Login.Shard;
	}

	/// <summary>
	/// Shows the dialog over the control's window; the client when the user signed in and pressed
	/// OK, null when the dialog was left. The window's model is the caller's, which shows its own
	/// loading state.
	/// </summary>
	public static CachedApiClient? GetConnection(DependencyObject Control, object DataModel, Framework.ILogger Logger)
	{
		var Dialog = new GetConnectionWindow(Logger) { Owner = Window.GetWindow(Control) };
		return Dialog.ShowDialog() == true ? Dialog.ApiClient : null;
	}

	/// <summary>
	/// Signs in in the browser on the chosen region; a failed sign-in is logged and leaves OK off.
	/// </summary>
	private async void SignIn_Click(object sender, RoutedEventArgs e)
	{
		e.Handled = true;
		SignInButton.IsEnabled = false;
		try
		{
			var Shard = ShardBox.SelectedItem as Shard ?? Login.Shard;
			ApiClient = await AuthenticationAgentHelpers.BrowserAuthenticationAsync(Logger, Shard, Login.GetUrlInvoker_Browser()!, MigrationEngineOptionDefaults.Authorization_Browser_Delay, CancellationToken.None).ContinueOnThisThread();
			SignedInText.Text = ApiClient is null ? string.Empty : Shard.HostName;
		}
		catch (Exception ex)
		{
			Logger.Error(ex);
		}
		finally
		{
			SignInButton.IsEnabled = true;
			OkButton.IsEnabled = ApiClient is not null;
		}
	}

	private void Ok_Click(object sender, RoutedEventArgs e)
	{
		e.Handled = true;
		DialogResult = true;
	}
}
