/*
 * Turns a token request into the form fields that AuthorizeAsync posts.
 */
using a = Arguments;

namespace UniversalMigrator.Connectivity.Cal;

public record AuthorizationRequest : DisplayRecord
{
	public string? Application_Key { get; init; }
	public string? Application_Secret { get; init; }
	public string? Application_RedirectUri { get; init; }
	public string? Grant_Type { get; init; }
	public string? Code { get; init; }
	public string? Refresh_Token { get; init; }

	/// <summary>
	/// Only non-blank properties become entries, so one record type serves both the code and
	/// refresh-token grants. Unset fields never appear as empty form values. A request with every
	/// field blank gives an empty dictionary.
	/// </summary>
	public IDictionary<string, string> ToDictionary()
	{
		var result = new Dictionary<string, string>();

		if (Application_Key.IsNotBlank())
			result[a.ah] = Application_Key.Coalesce();

		if (Application_Secret.IsNotBlank())
			result[a.lc] = Application_Secret.Coalesce();

		if (Application_RedirectUri.IsNotBlank())
			result[a.ak] = Application_RedirectUri.Coalesce();

		if (Grant_Type.IsNotBlank())
			result[a.le] = Grant_Type.Coalesce();

		if (Code.IsNotBlank())
			result[a.lf] = Code.Coalesce();

		if (Refresh_Token.IsNotBlank())
			result[a.lg] = Refresh_Token.Coalesce();

		return result;
	}
}
