namespace UniversalMigrator.Connectivity.CasePeer;

/// <summary>
/// The form of a token request, for the authorization code grant or the refresh grant.
/// </summary>
public record AuthorizationRequest : DisplayRecord
{
	public string? Application_Key { get; init; }

	public string? Application_Secret { get; init; }

	public string? Application_RedirectUri { get; init; }

	public string? Grant_Type { get; init; }

	public string? Code { get; init; }

	public string? Code_Verifier { get; init; }

	public string? Refresh_Token { get; init; }

	/// <summary>
	/// The OAuth form fields; blank values are left out, so one request serves both grants.
	/// </summary>
	public IEnumerable<(string Key, string Value)> ToFormContent()
	{
		(string Key, string? Value)[] Fields =
		[
			("client_id", Application_Key),
			("client_secret", Application_Secret),
			("redirect_uri", Application_RedirectUri),
			("grant_type", Grant_Type),
			("code", Code),
			("code_verifier", Code_Verifier),
			("refresh_token", Refresh_Token),
		];

		return Fields.Where(x => x.Value.IsNotBlank()).Select(x => (x.Key, x.Value!));
	}
}
