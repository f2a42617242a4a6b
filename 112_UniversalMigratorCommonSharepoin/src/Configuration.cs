namespace UniversalMigrator.Common.Sharepoint.Agents;

/// <summary>
/// The settings the browser sign-in reads. The original settings are not in this repository: the
/// values follow the names and need checking.
/// </summary>
internal static class Configuration
{
	internal static class Variables
	{
		internal static class PlaywrightOptions
		{
			/// <summary>
			/// The page the sign-in browser opens: the Microsoft 365 sign-in.
			/// </summary>
			internal static ConfigurationVariable AuthenticationUri { get; } = new("https://login.microsoftonline.com/");
		}

		internal static class ResourceManager
		{
			internal static ConfigurationVariable Common_Agents_BotClicker_Invite_ToSolveThe_Captha_And_SignIn { get; } = new("Please solve the captcha and sign in.");
		}
	}
}

internal sealed record ConfigurationVariable(string Value)
{
	public string AsValue() => Value;
}
