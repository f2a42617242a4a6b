namespace UniversalMigrator.Connectivity.ZenleVik;

/// <summary>
/// Names the client uses on the wire.
/// </summary>
public static class ZenleVikUtil
{
	public static class HttpHeaders
	{
		/// <summary>
		/// The web-linking header (RFC 8288) whose rel=next link is the next page.
		/// </summary>
		public const string Link = "Link";

		/// <summary>
		/// The header with the total item count. The service's name for it is not in this
		/// repository: blank, so no header matches and Item_Count stays null, as for a reply
		/// without it.
		/// </summary>
		public const string ItemCount = "";
	}

	public static class Authorization
	{
		public static class GrantType
		{
			public const string AuthorizationCode = OAuth2GrantType.AuthorizationCode;
		}
	}
}

/// <summary>
/// The OAuth 2.0 grant types (RFC 6749) the client asks for.
/// </summary>
public static class OAuth2GrantType
{
	public const string AuthorizationCode = "authorization_code";
	public const string RefreshToken = "refresh_token";
}

/// <summary>
/// The OAuth 2.0 response types (RFC 6749) the client asks for.
/// </summary>
public static class OAuth2ResponseType
{
	public const string Code = "code";
}
