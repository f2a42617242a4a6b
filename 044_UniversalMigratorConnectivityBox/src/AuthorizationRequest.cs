/*
 * Holds the fields of a token exchange request and turns them into form parameters and a loggable
 * string. ToDictionary feeds the form body that AuthorizationEndpoint posts, while ToString and
 * PrintMembers replace the default record text.
 */
using System.Collections.Generic;
using System.Text;

namespace UniversalMigrator.Connectivity.Box;

public record AuthorizationRequest : DisplayRecord
{
    /// <summary>
    /// The client ID of the application, accessible for an app created in Box Developer Console under Configuration tab
    /// </summary>
    public string Application_Key { get; init; }
    public string Application_Secret  { get; init; }
    public string Application_RedirectUri { get; init; }
    public string Grant_Type { get; init; }
    public string Code { get; init; }
    /// <summary>
    /// Adds an entry only for a non-blank field, keyed by its resource constant, so an unset field
    /// is left out of the form rather than sent empty. A request whose fields are all blank yields
    /// an empty dictionary.
    /// </summary>
    public IDictionary<string,string> ToDictionary()
    {
        var ret = new Dictionary<string,string>();
        
        if (Application_Key.IsNotBlank()) ret[Constants.Resources.Authentication_Application_Key] = Application_Key.Coalesce();
        if (Application_Secret.IsNotBlank()) ret[Constants.Resources.Authentication_Application_Secret] =Application_Secret.Coalesce();
        if (Application_RedirectUri.IsNotBlank()) ret[Constants.Resources.Authentication_Application_RedirectUri] =Application_RedirectUri.Coalesce();
        if (Grant_Type.IsNotBlank()) ret[Constants.Resources.Authentication_Grant_Type] =Grant_Type.Coalesce();
        if (Code.IsNotBlank()) ret[Constants.Resources.Authentication_Code] =Code.Coalesce();
        return ret;
    }
    /// <summary>
    /// Keeps the usual record layout, Name { members }. Because PrintMembers always returns true, a
    /// space always comes before the closing brace.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(AuthorizationRequest));
        builder.Append(" { ");

        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Writes every field. The secret and code are masked, so a log that prints the request does
    /// not carry their values.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // Base members come first, and the separator is written only when the base wrote
        // something.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(UniversalMigrator.Connectivity.Box.Constants.Resources.AuthenticationRequest_API_Key);
        builder.Append(this.Application_Key);
        builder.Append(UniversalMigrator.Connectivity.Box.Constants.Resources.AuthenticationRequest_API_Secret);
        // A blank secret writes nothing after its label, so the text shows whether a secret was
        // set without showing its value.
        builder.Append(this.Application_Secret.IsNotBlank() ? "***" : null);
        builder.Append(UniversalMigrator.Connectivity.Box.Constants.Resources.AuthenticationRequest_API_RedirectUri);
        builder.Append(this.Application_RedirectUri);
        builder.Append(UniversalMigrator.Connectivity.Box.Constants.Resources.AuthenticationRequest_API_GrantType);
        builder.Append(this.Grant_Type);
        builder.Append(UniversalMigrator.Connectivity.Box.Constants.Resources.AuthenticationRequest_API_Code);
        builder.Append(this.Code.IsNotBlank() ? "***" : null);
        return true;
    }
}
