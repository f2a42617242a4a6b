namespace UniversalMigrator;

/// <summary>
/// Display texts of the drive extractor's agents, as the output names them.
/// </summary>
internal static class Resources
{
	public static string GoogleDrive_Agents_ApiClientAuthenticationAgent_DisplayName() => "API Client Credentials";

	public static string GoogleDrive_Agents_AccessTokenAuthenticationAgent_DisplayName() => "Access Token";

	public static string GoogleDrive_Agents_BrowserAuthenticationAgent_DisplayName() => "Browser Sign-In";

	public static string Common_Google_Agents_ApiClientInfoAgent_DisplayName() => "API client";
}
