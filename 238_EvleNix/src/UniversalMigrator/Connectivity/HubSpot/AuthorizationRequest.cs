/*
 * Holds the values of an authorization-code token request and turns them into form fields under
 * their protocol names. Any blank value is left out, so the posted form carries only keys with
 * content.
 */
namespace UniversalMigrator.Connectivity.HubSpot;

using System.Collections.Generic;

public record AuthorizationRequest : DisplayRecord
{
	public String Application_Key { get; init; }
	public String Application_Secret { get; init; }
	public String Application_RedirectUri { get; init; }
	public String Grant_Type { get; init; }
	public String Code { get; init; }

	/// <summary>
	/// For example, with Application_RedirectUri blank, the result holds client_id, client_secret,
	/// grant_type and code, but no redirect_uri.
	/// </summary>
	public IDictionary<String, String> ToDictionary()
	{
		Dictionary<String, String> ret = new Dictionary<String, String>();

		if (Application_Key.IsNotBlank())
			ret["client_id"] = Application_Key.Coalesce();

		if (Application_Secret.IsNotBlank())
			ret["client_secret"] = Application_Secret.Coalesce();

		if (Application_RedirectUri.IsNotBlank())
			ret["redirect_uri"] = Application_RedirectUri.Coalesce();

		if (Grant_Type.IsNotBlank())
			ret["grant_type"] = Grant_Type.Coalesce();

		if (Code.IsNotBlank())
			ret["code"] = Code.Coalesce();

		return ret;
	}
}
