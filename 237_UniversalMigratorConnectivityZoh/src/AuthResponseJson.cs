/*
 * Maps the JSON body of the token endpoint reply. AuthorizationEndpoint deserializes it with the
 * default serializer, whose case-insensitive matching binds snake_case keys such as access_token
 * to these properties, and then copies the fields into an ApiClientToken.
 */
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Zoho;

public record AuthResponseJson : JsonRecord
{
    public string? Token_Type { get; init; }

    public string? Access_Token { get; init; }

    public string? Refresh_Token { get; init; }

    public string? Scope { get; init; }

    /// <summary>
    /// Lifetime in seconds. It is 0 when the key is absent, which AuthorizationEndpoint treats as
    /// no expiry time.
    /// </summary>
    public long Expires_In { get; init; }

    public string? Api_Domain { get; init; }

    /// <summary>
    /// The debugger display shows the token type as type and the access token as data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Token_Type)
            .Data.Add(Access_Token);

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();

        builder.Append("AuthResponseJson");
        builder.Append(" {");

        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    /// <summary>
    /// Always returns true. Expires_In is a long, so it is printed with ToString rather than the
    /// object cast used for the nullable strings.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(Token_Type));
        builder.Append(" = ");
        builder.Append((object?)Token_Type);
        builder.Append(", ");

        builder.Append(nameof(Access_Token));
        builder.Append(" = ");
        builder.Append((object?)Access_Token);
        builder.Append(", ");

        builder.Append(nameof(Refresh_Token));
        builder.Append(" = ");
        builder.Append((object?)Refresh_Token);
        builder.Append(", ");

        builder.Append(nameof(Scope));
        builder.Append(" = ");
        builder.Append((object?)Scope);
        builder.Append(", ");

        builder.Append(nameof(Expires_In));
        builder.Append(" = ");
        builder.Append(Expires_In.ToString());
        builder.Append(", ");

        builder.Append(nameof(Api_Domain));
        builder.Append(" = ");
        builder.Append((object?)Api_Domain);

        return true;
    }
}
