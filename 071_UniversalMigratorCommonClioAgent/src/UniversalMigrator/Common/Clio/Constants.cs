using CYNOVIA.Clio.Http;

namespace UniversalMigrator.Common.Clio;

/// <summary>
/// Values the browser and session sign-ins use.
/// </summary>
public static class Constants
{
	/// <summary>
	/// Put before a shard's host name to give the address the browser opens.
	/// </summary>
	public const string FasterUri = "https://";

	/// <summary>
	/// The cookie that carries the signed-in session.
	/// </summary>
	public static string SessionCookieName => SessionAccessTokenNames.SessionId_Cookie;

	/// <summary>
	/// The anti-forgery token a session starts with: none; the session handler takes the service's
	/// token from the first response.
	/// </summary>
	public const string XsrfToken = "";
}
