/*
 * Holds the tokens and expiry time returned by an authorization call.
 */
using System.Diagnostics;

namespace UniversalMigrator.Connectivity.RocketMatter;

[DebuggerDisplay(AuthorizationResponseJson.DebuggerDisplayString)]
public record AuthorizationResponseJson : DisplayRecord
{
    /// <summary>
    /// The underscored names let a case-insensitive serializer match keys such as refresh_token
    /// directly.
    /// </summary>
    public string Refresh_Token { get; init; } = null!;

    public string Access_Token { get; init; } = null!;

    public DateTimeOffset Expires_At { get; init; }

    /// <summary>
    /// The debugger display shows the access token followed by the expiry time.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).
            Data.Add(Access_Token).
            Postfix.AddExpression(Expires_At);
}
