/*
 * Holds the token endpoint's JSON reply: token type, access token and creation time.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record AuthorizationResponseJson : DisplayRecord
{
    /// <summary>
    /// The strings start empty, so an instance built without them holds empty strings, not null.
    /// </summary>
    public AuthorizationResponseJson()
    {
        Token_Type    = string.Empty;
        Access_Token  = string.Empty;
    }

    public string Token_Type { get; init; }
        
    public string Access_Token { get; init; }
        
    public long Created_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Token_Type)
            .Data.Add(Access_Token);
}
