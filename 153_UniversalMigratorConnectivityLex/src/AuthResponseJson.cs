/*
 * Carries the result of a sign-in or a refresh; its debugger display shows the token type and the
 * access token.
 */
namespace UniversalMigrator.Connectivity.LexWorkplace;

public record AuthResponseJson : DisplayRecord
{
    public String? IdToken { get; init; }
    public String? AccessToken { get; init; }
    public String? RefreshToken { get; init; }
    public String? TokenType { get; init; }
    /// <summary>
    /// Lifetime in seconds as reported by Cognito.
    /// </summary>
    public Int64? Expires_In { get; init; }
    /// <summary>
    /// Absolute expiry, worked out by CognitoExtensions from the time the request started.
    /// </summary>
    public DateTimeOffset? Expires_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(this.TokenType).Data.Add(this.AccessToken);
    }
}
