/*
 * Holds the fields of a token request and turns them into the form field dictionary that
 * AuthorizationEndpoint posts.
 */
namespace UniversalMigrator.Connectivity.DropBox;

public record AuthorizationRequest : DisplayRecord
{
    public string? Application_Key { get; init; }

    public string? Application_Secret { get; init; }

    public string? Application_RedirectUri { get; init; }

    public string? Grant_Type { get; init; }

    public string? Code { get; init; }

    public string? Refresh_Token { get; init; }

    /// <summary>
    /// Blank fields are left out rather than sent empty. A refresh request therefore has no code or
    /// redirect URI keys, and a code request has no refresh token key.
    /// </summary>
    public IDictionary<string, string> ToDictionary()
    {
        var ret = new Dictionary<string, string>();
        if (Application_Key.IsNotBlank())
            ret[FieldNames.Application_Key] = Application_Key.Coalesce()!;
        if (Application_Secret.IsNotBlank())
            ret[FieldNames.Application_Secret] = Application_Secret.Coalesce()!;
        if (Application_RedirectUri.IsNotBlank())
            ret[FieldNames.Application_RedirectUri] = Application_RedirectUri.Coalesce()!;
        if (Grant_Type.IsNotBlank())
            ret[FieldNames.Grant_Type] = Grant_Type.Coalesce()!;
        if (Code.IsNotBlank())
            ret[FieldNames.Code] = Code.Coalesce()!;
        if (Refresh_Token.IsNotBlank())
            ret[FieldNames.Refresh_Token] = Refresh_Token.Coalesce()!;
        return ret;
    }
}
