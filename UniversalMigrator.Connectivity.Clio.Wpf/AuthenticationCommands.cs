using System.Windows.Input;

namespace UniversalMigrator.Connectivity.Clio.Wpf;

/// <summary>
/// The Clio sign-in commands a host binds (CommandBinding) to start or stop a sign-in of the kind
/// the user picked: the Clio modes add refresh and session tokens to the browser, automated
/// browser and access token sign-ins.
/// </summary>
public static class AuthenticationCommands
{
	public static RoutedUICommand StartBrowserAuthentication { get; } = new("Sign in with the browser", nameof(StartBrowserAuthentication), typeof(AuthenticationCommands));

	public static RoutedUICommand StartBotClickerAuthentication { get; } = new("Sign in with the automated browser", nameof(StartBotClickerAuthentication), typeof(AuthenticationCommands));

	public static RoutedUICommand StartAccessTokenAuthentication { get; } = new("Sign in with an access token", nameof(StartAccessTokenAuthentication), typeof(AuthenticationCommands));

	public static RoutedUICommand StartRefreshTokenAuthentication { get; } = new("Sign in with a refresh token", nameof(StartRefreshTokenAuthentication), typeof(AuthenticationCommands));

	public static RoutedUICommand StartSessionTokenAuthentication { get; } = new("Sign in with a session token", nameof(StartSessionTokenAuthentication), typeof(AuthenticationCommands));

	public static RoutedUICommand StopAuthenticating { get; } = new("Stop signing in", nameof(StopAuthenticating), typeof(AuthenticationCommands));
}
