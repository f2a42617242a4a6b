/*
 * Holds the fields of an OAuth authorization-code token request and turns them into a
 * name-to-value dictionary keyed by the OAuth field names. Blank fields are left out of that
 * dictionary. ToString and PrintMembers replace the record's generated text so that the secret and
 * the code are never shown as their values.
 */
using System.Collections.Generic;
using System.Text;

namespace UniversalMigrator.Connectivity.HelloSign;

/// <summary>
/// Sign-in grant fields; ToDictionary writes them under the OAuth field names.
/// </summary>
public record AuthorizationRequest : DisplayRecord
{
    public string? Application_Key { get; init; }

    public string? Application_Secret { get; init; }

    public string? Application_RedirectUri { get; init; }

    public string? Grant_Type { get; init; }

    public string? Code { get; init; }

    public IDictionary<string, string> ToDictionary()
    {
        // Each key is added only when IsNotBlank holds, and Coalesce then gives a non-null value.
        // For example, with only Grant_Type "authorization_code" and Code set, the result holds
        // just grant_type and code.
        var Result = new Dictionary<string, string>();

        if (Application_Key.IsNotBlank())
            Result["client_id"] = Application_Key.Coalesce();
        if (Application_Secret.IsNotBlank())
            Result["client_secret"] = Application_Secret.Coalesce();
        if (Application_RedirectUri.IsNotBlank())
            Result["redirect_uri"] = Application_RedirectUri.Coalesce();
        if (Grant_Type.IsNotBlank())
            Result["grant_type"] = Grant_Type.Coalesce();
        if (Code.IsNotBlank())
            Result["code"] = Code.Coalesce();

        return Result;
    }

    #region DisplayRecord

    public override string ToString()
    {
        // Wraps PrintMembers as "AuthorizationRequest { ... }". The space before the brace is
        // added only when PrintMembers reports that it wrote members, and here it always does.
        var Result = new StringBuilder()
            .Append(nameof(AuthorizationRequest))
            .Append(" { ");

        if (PrintMembers(Result))
            Result.Append(' ');

        Result.Append('}');

        return Result.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is written only if the base DisplayRecord printed members of its own.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(Application_Key) + " = ")
            .Append($"{Application_Key}");
        // Application_Secret and Code are masked: a non-blank value prints as ***, and a blank one
        // prints nothing after the equals sign.
        builder.Append(", " + nameof(Application_Secret) + " = ")
            .Append(Application_Secret.IsNotBlank() ? "***" : null);
        builder.Append(", " + nameof(Application_RedirectUri) + " = ")
            .Append($"{Application_RedirectUri}");
        builder.Append(", " + nameof(Grant_Type) + " = ")
            .Append($"{Grant_Type}");
        builder.Append(", " + nameof(Code) + " = ")
            .Append(Code.IsNotBlank() ? "***" : null);

        return true;
    }

    #endregion
}
