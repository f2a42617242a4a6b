/*
 * Holds the token endpoint's JSON reply, which ApiClientSerializer maps onto these
 * underscore-named properties case-insensitively, plus an absolute expiry worked out on the
 * client.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.LandeDex;
/// <returns>response from authentication</returns>
public record AuthResponseJson :
    DisplayRecord
{
    /// <summary>
    /// The debugger summary shows the token type as the type tag and the access token as the data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Token_Type)
            .Data.Add(Access_Token);

    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append(nameof(AuthResponseJson));
        sb.Append(" {");
        if (PrintMembers(sb))
            sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }

    /// <summary>
    /// Expires_In and Expires_At are appended as values, not interpolated; in both forms a null
    /// prints as nothing.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(Id_Token));      builder.Append(" = "); builder.Append($"{Id_Token}");
        builder.Append(", ");                  builder.Append(nameof(Access_Token)); builder.Append(" = "); builder.Append($"{Access_Token}");
        builder.Append(", ");                  builder.Append(nameof(Refresh_Token)); builder.Append(" = "); builder.Append($"{Refresh_Token}");
        builder.Append(", ");                  builder.Append(nameof(Token_Type));    builder.Append(" = "); builder.Append($"{Token_Type}");
        builder.Append(", ");                  builder.Append(nameof(Expires_In));    builder.Append(" = "); builder.Append(Expires_In);
        builder.Append(", ");                  builder.Append(nameof(Expires_At));    builder.Append(" = "); builder.Append(Expires_At);
        return true;
    }

    /// <summary>
    /// The nullable types let a missing field deserialize as null, and Required here allows empty
    /// strings.
    /// </summary>
    [Required(AllowEmptyStrings=true)] public string? Id_Token { get; init; }
    [Required(AllowEmptyStrings=true)] public string? Access_Token { get; init; }
    [Required(AllowEmptyStrings=true)] public string? Refresh_Token { get; init; }
    [Required(AllowEmptyStrings=true)] public string? Token_Type { get; init; }
    /// <summary>Server reported relative expiration seconds.</summary>
    public long? Expires_In { get; init; }
    /// <summary>
    /// AuthenticationEndpoint.AuthorizeAsync replaces this with request time plus Expires_In when
    /// Expires_In is present; otherwise it keeps whatever the JSON held.
    /// </summary>
    [Required(AllowEmptyStrings=true)] public DateTimeOffset? Expires_At { get; init; }
}
