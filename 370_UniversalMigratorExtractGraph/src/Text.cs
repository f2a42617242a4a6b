namespace UniversalMigrator.Extract.Graph;

/// <summary>
/// Display texts of the extractor's agents, given by the Localizer.
/// </summary>
internal static class Text
{
	public static string AuthenticationAgent => "API Client Credentials";

	public static string ServiceAccountTokenAuthenticationAgent => "Service Account Token";

	public static string ApiClientInfoAgent => "API client";

	public static string UserAgent => "Users";
}
