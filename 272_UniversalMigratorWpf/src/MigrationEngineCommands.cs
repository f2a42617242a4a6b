using System.Windows.Input;

namespace UniversalMigrator.Wpf;

/// <summary>
/// The sign-in commands a module's host binds (CommandBinding) under this name; the browser and stop
/// commands are the same commands as those of <see cref="AuthenticationCommands"/>.
/// </summary>
public static class MigrationEngineCommands
{
	public static RoutedUICommand StartBrowserAuthentication => AuthenticationCommands.StartBrowserAuthentication;

	public static RoutedUICommand StartServiceTokenAuthentication { get; } = new("Sign in with a service account key", nameof(StartServiceTokenAuthentication), typeof(MigrationEngineCommands));

	public static RoutedUICommand StartServiceTokenCsvAuthentication { get; } = new("Sign in with service account keys from a CSV file", nameof(StartServiceTokenCsvAuthentication), typeof(MigrationEngineCommands));

	public static RoutedUICommand StopAuthenticating => AuthenticationCommands.StopAuthenticating;
}
