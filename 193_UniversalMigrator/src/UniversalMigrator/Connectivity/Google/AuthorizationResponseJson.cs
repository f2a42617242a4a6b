/*
 * Holds a token endpoint reply as read by ApiClientSerializer, whose case-insensitive matching
 * binds JSON names such as access_token to these properties. Expires_At is set by
 * AuthorizationEndpoint from Expires_In.
 */
#region

using System.Text;
using System.Text.Json;

#endregion

namespace UniversalMigrator.Connectivity.Google;

public record AuthorizationResponseJson : JsonRecord
{
    public string? Access_Token { get; init; }
    public string? Refresh_Token { get; init; }
    public string? Token_Type { get; init; }
    public string? Scope { get; init; }
    public long? Expires_In { get; init; }
    /// <summary>
    /// Absolute expiry; stays null when the reply had no Expires_In.
    /// </summary>
    public DateTimeOffset? Expires_At { get; init; }

    /// <summary>
    /// The debugger display shows the token type as the type part and the access token as the data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Token_Type)
            .Data.Add(Access_Token);
    }

    public override string ToString()
    {
        StringBuilder Summary = new();

        Summary.Append(nameof(AuthorizationResponseJson));
        Summary.Append(" {");

        if (PrintMembers(Summary))
        {
            Summary.Append(' ');
        }

        Summary.Append('}');

        return Summary.ToString();
    }

    /// <summary>
    /// The access and refresh tokens are masked, so this text carries no live credentials.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append($"{nameof(Access_Token)} = ");
        builder.Append(Access_Token.IsNotBlank() ? "***" : null);

        builder.Append($", {nameof(Refresh_Token)} = ");
        builder.Append(Refresh_Token.IsNotBlank() ? "***" : null);

        builder.Append($", {nameof(Token_Type)} = ");
        builder.Append(Token_Type);

        builder.Append($", {nameof(Scope)} = ");
        builder.Append(Scope);

        // A null Expires_In or Expires_At prints as an empty string after its name.
        builder.Append($", {nameof(Expires_In)} = ");
        builder.Append(Expires_In.ToString());

        builder.Append($", {nameof(Expires_At)} = ");
        builder.Append(Expires_At.ToString());

        return true;
    }
}
