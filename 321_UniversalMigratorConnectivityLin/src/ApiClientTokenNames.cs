/*
 * Names used for the session and access cookies and for the session request header.
 */
namespace UniversalMigrator.Connectivity.LinkedIn;

public static class ApiClientTokenNames
{
	public static global::System.String SessionIdCookie      { get; } = "SESSION_ID_COOKIE";

	public static global::System.String SessionIdHeader      { get; } = "SESSION_ID_HEADER";

	public static global::System.String AccessTokenCookie    { get; } = "ACCESS_TOKEN_COOKIE";
}
