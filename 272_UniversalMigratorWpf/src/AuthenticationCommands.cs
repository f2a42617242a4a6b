using System.Windows.Input;

namespace UniversalMigrator.Wpf;

/// <summary>
/// The sign-in commands a module's host binds (CommandBinding) to start or stop a sign-in of the
/// kind the user picked.
/// </summary>
public static class AuthenticationCommands
{
	public static RoutedUICommand StartBrowserAuthentication { get; } = new("Sign in with the browser", nameof(StartBrowserAuthentication), typeof(AuthenticationCommands));

	public static RoutedUICommand StartBotClickerAuthentication { get; } = new("Sign in with the automated browser", nameof(StartBotClickerAuthentication), typeof(AuthenticationCommands));

	public static RoutedUICommand StartAccessTokenAuthentication { get; } = new("Sign in with an access token", nameof(StartAccessTokenAuthentication), typeof(AuthenticationCommands));

	public static RoutedUICommand StartUserAuthentication { get; } = new("Sign in with a user name and password", nameof(StartUserAuthentication), typeof(AuthenticationCommands));

	public static RoutedUICommand StopAuthenticating { get; } = new("Stop signing in", nameof(StopAuthenticating), typeof(AuthenticationCommands));
}
