/*
 * Models the form fields of an OAuth token request. It turns them into the snake_case name/value
 * pairs the token endpoint expects, and overrides record printing so that the secret and code are
 * masked.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record AuthorizationRequest : DisplayRecord
{
    public string? Application_Key { get; init; }
        
    public string? Application_Secret { get; init; }
        
    public string? Application_RedirectUri { get; init; }
        
    public string? Grant_Type { get; init; }
        
    public string? Code { get; init; }

    /// <summary>
    /// Each property is added only when it is not blank. For example, with Code null the result has
    /// no "code" key.
    /// </summary>
    public IDictionary<string, string> ToDictionary()
    {
        Dictionary<string, string> Output = new();
        
        if (Application_Key.IsNotBlank())
            Output["application_key"] = Application_Key.Coalesce();
        
        if (Application_Secret.IsNotBlank())
            Output["application_secret"] = Application_Secret.Coalesce();
        
        if (Application_RedirectUri.IsNotBlank())
            Output["application_redirect_uri"] = Application_RedirectUri.Coalesce();
        
        if (Grant_Type.IsNotBlank())
            Output["grant_type"] = Grant_Type.Coalesce();
        
        if (Code.IsNotBlank())
            Output["code"] = Code.Coalesce();

        return Output;
    }

    /// <summary>
    /// Builds the same "AuthorizationRequest { members }" shape as the default record ToString, but
    /// goes through the masking PrintMembers below.
    /// </summary>
    public override string ToString()
    {
        StringBuilder Output = new();

        Output.Append(nameof(AuthorizationRequest));
        Output.Append(" { ");
        
        // A space goes before the closing brace only when members were written.
        if (PrintMembers(Output))
        {
            Output.Append(' ');
        }
        
        Output.Append('}');
        
        return Output.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // Base members come first, followed by a comma separator when the base wrote any.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        
        builder.Append($"{nameof(Application_Key)} = ");
        builder.Append($"{Application_Key}");
        builder.Append($", {nameof(Application_Secret)} = ");
        // Secret and Code print as *** when set and as nothing when blank, so their values do not
        // appear in the text.
        builder.Append(Application_Secret.IsNotBlank() ? "***" : null);
        builder.Append($", {nameof(Application_RedirectUri)} = ");
        builder.Append($"{Application_RedirectUri}");
        builder.Append($", {nameof(Grant_Type)} = ");
        builder.Append($"{Grant_Type}");
        builder.Append($", {nameof(Code)} = ");
        builder.Append(Code.IsNotBlank() ? "***" : null);

        // Returning true tells ToString that members were written, so it adds the trailing space.
        return true;
    }
}
