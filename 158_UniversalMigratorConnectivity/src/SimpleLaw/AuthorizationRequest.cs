/*
 * Request record whose optional fields become the form data for a token request.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.SimpleLaw;

public record AuthorizationRequest : DisplayRecord
{
    public string? Application_Key { get; init; }
    public string? Application_Secret { get; init; }
    public string? Application_RedirectUri { get; init; }
    public string? Grant_Type { get; init; }
    public string? Code { get; init; }
    public string? Refresh_Token { get; init; }

    /// <summary>
    /// Each field is added under its lowercase snake_case key only when IsNotBlank passes for it,
    /// so failing fields are left out entirely and an all-blank request yields an empty dictionary.
    /// For example, Grant_Type "refresh_token" plus a Refresh_Token value gives exactly two
    /// entries: grant_type and refresh_token.
    /// </summary>
    public IDictionary<string, string> ToDictionary()
    {
        Dictionary<string, string> Result = new Dictionary<string, string>();
        if (Application_Key.IsNotBlank())
            Result["application_key"] = Application_Key.Coalesce([]);

        if (Application_Secret.IsNotBlank())
            Result["application_secret"] = Application_Secret.Coalesce([]);

        if (Application_RedirectUri.IsNotBlank())
            Result["application_redirect_uri"] = Application_RedirectUri.Coalesce([]);

        if (Grant_Type.IsNotBlank())
            Result["grant_type"] = Grant_Type.Coalesce([]);

        if (Code.IsNotBlank())
            Result["code"] = Code.Coalesce([]);

        if (Refresh_Token.IsNotBlank())
            Result["refresh_token"] = Refresh_Token.Coalesce([]);

        return Result;
    }
}
