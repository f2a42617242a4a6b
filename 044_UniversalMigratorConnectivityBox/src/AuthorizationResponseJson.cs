/*
 * Carries the token endpoint's reply and prints itself with both tokens masked. Each token
 * defaults to empty, so a field that is missing from the JSON still holds a string.
 */
using System.Text;

namespace  UniversalMigrator.Connectivity.Box;

public record AuthorizationResponseJson : DisplayRecord
{
    public string Refresh_Token { get; init; } = string.Empty;
    public string Access_Token { get; init; } = string.Empty;
    public string Token_Type { get; init; } = string.Empty;
    /// <summary>
    /// Adds Token_Type as the display type and Access_Token as the data, so the debugger display
    /// shows the access token in full, unlike ToString.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type
                .Add(this.Token_Type)
            .Data
                .Add(this.Access_Token);

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(AuthorizationResponseJson));
        builder.Append(" { ");

        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Writes both tokens masked after any base members, with a comma between the two groups.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(Constants.Resources.RefreshToken);
        // An empty token writes nothing after its label, and any other value prints as four
        // asterisks whatever its length.
        builder.Append(this.Refresh_Token.Length == 0 ? string.Empty : "****");
        builder.Append(Constants.Resources.AccessToken);
        builder.Append(this.Access_Token.Length == 0 ? string.Empty : "****");
        builder.Append(Constants.Resources.TokenType);
        builder.Append(this.Token_Type);
        return true;
    }
}
