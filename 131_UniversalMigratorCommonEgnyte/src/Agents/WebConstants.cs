namespace UniversalMigrator.Common.Egnyte.Agents;

/// <summary>
/// The web pages the sign-in browser opens.
/// </summary>
internal static class WebConstants
{
	/// <summary>
	/// The sign-in page, where the user names the domain and signs in; the browser then holds the
	/// domain's session cookie.
	/// </summary>
	public static string OnlyofficeLoginEndpointWithResponseType { get; } = "https://www.egnyte.com/login";
}
