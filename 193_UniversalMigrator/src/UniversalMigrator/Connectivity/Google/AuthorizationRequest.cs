/*
 * Carries the fields of a token request and turns them into the form parameters
 * AuthorizationEndpoint posts. Parameter keys are the C# property names and blank fields are left
 * out, so one record type serves both code exchange and refresh. ToString prints every field but
 * masks the credential ones.
 */
#region

using System.Text;

#endregion

namespace UniversalMigrator.Connectivity.Google;

public record AuthorizationRequest : DisplayRecord
{
    /// <summary>
    /// The grant type of an authorization code exchange.
    /// </summary>
    public const string GrantTypeValue_AuthorizationCode = "authorization_code";

    public string? Application_Key { get; init; }
    public string? Application_Secret { get; init; }
    public string? Application_RedirectUri { get; init; }

    public string? Grant_Type { get; init; }
    public string? Code { get; init; }
    public string? Refresh_Token { get; init; }

    /// <summary>
    /// Checks each field and adds it under its property name when non-blank; a refresh request with
    /// key "k", Grant_Type "Refresh_Token" and token "r" gives three entries: Application_Key=k,
    /// Grant_Type=Refresh_Token, Refresh_Token=r. All fields blank gives an empty dictionary.
    /// </summary>
    public IDictionary<string, string> ToDictionary()
    {
        Dictionary<string, string> Parameters = [];

        if (Application_Key.IsNotBlank())
        {
            Parameters[nameof(Application_Key)] = Application_Key.Coalesce([]);
        }

        if (Application_Secret.IsNotBlank())
        {
            Parameters[nameof(Application_Secret)] = Application_Secret.Coalesce([]);
        }

        if (Application_RedirectUri.IsNotBlank())
        {
            Parameters[nameof(Application_RedirectUri)] = Application_RedirectUri.Coalesce([]);
        }

        if (Grant_Type.IsNotBlank())
        {
            Parameters[nameof(Grant_Type)] = Grant_Type.Coalesce([]);
        }

        if (Code.IsNotBlank())
        {
            Parameters[nameof(Code)] = Code.Coalesce([]);
        }

        if (Refresh_Token.IsNotBlank())
        {
            Parameters[nameof(Refresh_Token)] = Refresh_Token.Coalesce([]);
        }

        return Parameters;
    }

    public override string ToString()
    {
        StringBuilder Summary = new();

        Summary.Append(nameof(AuthorizationRequest));
        Summary.Append(" {");

        if (PrintMembers(Summary))
        {
            Summary.Append(' ');
        }

        Summary.Append('}');

        return Summary.ToString();
    }

    /// <summary>
    /// Lists every field. The secret, code and refresh token are masked, so ToString output
    /// does not carry their values.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // A masked field prints *** when set and nothing when blank, so the text still shows which
        // credentials were present.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append($"{nameof(Application_Key)} = ");
        builder.Append(Application_Key);

        builder.Append($", {nameof(Application_Secret)} = ");
        builder.Append(Application_Secret.IsNotBlank() ? "***" : null);

        builder.Append($", {nameof(Application_RedirectUri)} = ");
        builder.Append(Application_RedirectUri);

        builder.Append($", {nameof(Grant_Type)} = ");
        builder.Append(Grant_Type);

        builder.Append($", {nameof(Code)} = ");
        builder.Append(Code.IsNotBlank() ? "***" : null);

        builder.Append($", {nameof(Refresh_Token)} = ");
        builder.Append(Refresh_Token.IsNotBlank() ? "***" : null);

        return true;
    }
}
