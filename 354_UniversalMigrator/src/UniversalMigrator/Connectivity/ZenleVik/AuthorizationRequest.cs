/*
 * Holds the form fields of a ZenleVik authorization request and turns them into the dictionary
 * that AuthorizationEndpoint posts. The property names serve as the form keys through nameof.
 */
namespace UniversalMigrator.Connectivity.ZenleVik;

/// <summary>
/// Represents a ZenleVik Authorization request.
/// </summary>
public record AuthorizationRequest
    : DisplayRecord
{
    public string Application_Key { get; init; }

    public string Application_Secret { get; init; }

    public string Application_RedirectUri { get; init; }

    public string Grant_Type { get; init; }

    public string Code { get; init; }

    public string Refresh_Token { get; init; }

    /// <summary>
    /// Converts the current instance to a <see cref="IDictionary{TKey, TValue}"/>.
    /// </summary>
    public IDictionary<string, string> ToDictionary()
    {
        // A property is added only when it is not blank. A refresh-token grant therefore sends
        // Application_Key, Application_Secret, Grant_Type and Refresh_Token, and leaves out Code
        // and Application_RedirectUri. A request with every property blank yields an empty
        // dictionary.
        Dictionary<string, string> result = new Dictionary<string, string>();

        if (Application_Key.IsNotBlank())
            result[nameof(this.Application_Key)] = this.Application_Key.Coalesce();

        if (Application_Secret.IsNotBlank())
            result[nameof(this.Application_Secret)] = this.Application_Secret.Coalesce();

        if (Application_RedirectUri.IsNotBlank())
            result[nameof(this.Application_RedirectUri)] = this.Application_RedirectUri.Coalesce();

        if (Grant_Type.IsNotBlank())
            result[nameof(this.Grant_Type)] = this.Grant_Type.Coalesce();

        if (Code.IsNotBlank())
            result[nameof(this.Code)] = this.Code.Coalesce();

        if (Refresh_Token.IsNotBlank())
            result[nameof(this.Refresh_Token)] = this.Refresh_Token.Coalesce();

        return result;
    }
}
