/*
 * The token endpoint's reply: the access token and its lifetime value, defaulting to an empty
 * token.
 */
namespace UniversalMigrator.Connectivity.MailChimp;

public record AuthorizationResponseJson : DisplayRecord
{
    public string Access_Token { get; init; } = "";
    public long Expires_In { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Access_Token);
    }
}
