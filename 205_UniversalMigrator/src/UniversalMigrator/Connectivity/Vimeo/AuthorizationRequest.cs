namespace UniversalMigrator.Connectivity.Vimeo;

/// <summary>
/// Represents the authorization request-parameters of the "authorization/token" endpoint.
/// </summary>
/// <seealso href="https://developer.vimeo.com/api/authentication#getting-the-access-token"/>
[Serializable]
public record AuthorizationRequest : DisplayRecord, IEquatable<AuthorizationRequest>
{
	/// <summary>
	/// Gets the key of the application.
	/// </summary>
	public string? Application_Key { get; init; }

	/// <summary>
	/// Gets the secret of the application.
	/// </summary>
	public string? Application_Secret { get; init; }

	/// <summary>
	/// Gets the redirect-URI of the application.
	/// </summary>
	public string? Application_RedirectUri { get; init; }

	/// <summary>
	/// Gets the grant type, for example "authorization_code".
	/// </summary>
	public string? Grant_Type { get; init; }

	/// <summary>
	/// Gets the authorization code.
	/// </summary>
	public string? Code { get; init; }

	/// <summary>
	/// Gets the refresh token.
	/// </summary>
	public string? Refresh_Token { get; init; }

	/// <summary>
	/// Converts this instance into a <see cref="Dictionary{TKey, TValue}"/>.
	/// </summary>
	public IDictionary<string, string> ToDictionary()
	{
		// Blank and null values are left out entirely, so the endpoint never receives empty
		// parameters; an all-null request gives an empty dictionary.
		Dictionary<string,string> Dictionary = new();
		// Each key is the OAuth 2.0 wire name, for example "grant_type", independent of the
		// C# property name.
		if (Application_Key.IsNotBlank()) Dictionary["client_id"] = Application_Key.Coalesce();
		if (Application_Secret.IsNotBlank()) Dictionary["client_secret"] = Application_Secret.Coalesce();
		// The redirect URI is checked only for blankness here and passed through unchanged.
		if (Application_RedirectUri.IsNotBlank()) Dictionary["redirect_uri"] = Application_RedirectUri.Coalesce();
		if (Grant_Type.IsNotBlank()) Dictionary["grant_type"] = Grant_Type.Coalesce();
		if (Code.IsNotBlank()) Dictionary["code"] = Code.Coalesce();
		if (Refresh_Token.IsNotBlank()) Dictionary["refresh_token"] = Refresh_Token.Coalesce();
		return Dictionary;
	}
}
