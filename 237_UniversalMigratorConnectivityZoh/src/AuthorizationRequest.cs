/*
 * Carries the fields of a token request and turns them into the form fields that
 * AuthorizationEndpoint posts. ToDictionary keeps only non-blank values, keyed by the exact
 * property name, while the record text form lists every field in declaration order.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Zoho;

public record AuthorizationRequest : DisplayRecord
{
    public string? Application_Key { get; init; }

    public string? Application_Secret { get; init; }

    public string? Application_RedirectUri { get; init; }

    public string? Grant_Type { get; init; }

    public string? Code { get; init; }

    public IDictionary<string, string?> ToDictionary()
    {
        // Example: with only Grant_Type set to authorization_code and Code set, the result has two
        // entries, Grant_Type and Code. A blank Application_Key adds no Application_Key entry.
        Dictionary<string, string?> ret = [];

        if (Application_Key?.IsNotBlank() == true)
        {
            ret[nameof(Application_Key)] = Application_Key.Coalesce();
        }

        if (Application_Secret?.IsNotBlank() == true)
        {
            ret[nameof(Application_Secret)] = Application_Secret.Coalesce();
        }

        if (Application_RedirectUri?.IsNotBlank() == true)
        {
            ret[nameof(Application_RedirectUri)] = Application_RedirectUri.Coalesce();
        }

        if (Grant_Type?.IsNotBlank() == true)
        {
            ret[nameof(Grant_Type)] = Grant_Type.Coalesce();
        }

        if (Code?.IsNotBlank() == true)
        {
            ret[nameof(Code)] = Code.Coalesce();
        }

        return ret;
    }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();

        builder.Append("AuthorizationRequest");
        builder.Append(" {");

        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    /// <summary>
    /// Application_Secret and Code are masked, so this text holds no credentials.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(Application_Key));
        builder.Append(" = ");
        builder.Append((object?)Application_Key);
        builder.Append(", ");

        builder.Append(nameof(Application_Secret));
        builder.Append(" = ");
        // A set secret prints as ***. An unset or blank one appends a null string, which
        // StringBuilder treats as nothing, so the text after "=" is empty.
        builder.Append(Application_Secret.IsNotBlank() ? "***" : null);
        builder.Append(", ");

        builder.Append(nameof(Application_RedirectUri));
        builder.Append(" = ");
        builder.Append((object?)Application_RedirectUri);
        builder.Append(", ");

        builder.Append(nameof(Grant_Type));
        builder.Append(" = ");
        builder.Append((object?)Grant_Type);
        builder.Append(", ");

        builder.Append(nameof(Code));
        builder.Append(" = ");
        builder.Append(Code.IsNotBlank() ? "***" : null);

        return true;
    }
}
