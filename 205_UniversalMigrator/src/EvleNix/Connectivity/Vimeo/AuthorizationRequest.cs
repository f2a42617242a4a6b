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
		// Each key is the C# property name, for example "Grant_Type", so renaming a property
		// changes the wire name.
		if (Application_Key.IsNotBlank()) Dictionary[nameof(Application_Key)] = Application_Key.Coalesce();
		if (Application_Secret.IsNotBlank()) Dictionary[nameof(Application_Secret)] = Application_Secret.Coalesce();
		// The redirect URI is checked only for blankness here and passed through unchanged.
		if (Application_RedirectUri.IsNotBlank()) Dictionary[nameof(Application_RedirectUri)] = Application_RedirectUri.Coalesce();
		if (Grant_Type.IsNotBlank()) Dictionary[nameof(Grant_Type)] = Grant_Type.Coalesce();
		if (Code.IsNotBlank()) Dictionary[nameof(Code)] = Code.Coalesce();
		if (Refresh_Token.IsNotBlank()) Dictionary[nameof(Refresh_Token)] = Refresh_Token.Coalesce();
		return Dictionary;
	}
}
