/*
 * Carries the fields of an OAuth token request and flattens them into the form-field dictionary
 * that AuthorizationEndpoint posts.
 */
namespace UniversalMigrator.Connectivity.MailChimp;

public record AuthorizationRequest : DisplayRecord
{
    public string? Application_Key { get; init; }
    public string? Application_Secret { get; init; }
    public string? Application_RedirectUri { get; init; }
    public string? Grant_Type { get; init; }
    public string? Code { get; init; }

    /// <summary>
    /// Each non-blank property adds one entry, and blank or null ones are left out. For example, a
    /// request with only Code set to "abc" yields the single entry code=abc, with no client_id.
    /// </summary>
    public IDictionary<string, string> ToDictionary()
    {
        var ret = new Dictionary<string, string>();
        if (Application_Key.IsNotBlank())
        {
            ret["client_id"] = Application_Key.Coalesce();
        }

        if (Application_Secret.IsNotBlank())
        {
            ret["client_secret"] = Application_Secret.Coalesce();
        }

        if (Application_RedirectUri.IsNotBlank())
        {
            ret["redirect_uri"] = Application_RedirectUri.Coalesce();
        }

        if (Grant_Type.IsNotBlank())
        {
            ret["grant_type"] = Grant_Type.Coalesce();
        }

        if (Code.IsNotBlank())
        {
            ret["code"] = Code.Coalesce();
        }

        return ret;
    }
}
