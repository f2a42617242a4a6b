namespace UniversalMigrator.Connectivity.HubSpot;

/// <summary>
/// https://developers.hubspot.com/docs/api/oauth/tokens
/// </summary>
public record AuthorizationResponseJson : DisplayRecord
{
    /// <summary>
    /// A token that can be exchanged for a new access token after it expires
    /// </summary>
    public string Refresh_Token { get; init; } = null!;
    
    /// <summary>
    /// The text of the token
    /// </summary>
    public string Access_Token { get; init; } = null!;

    /// <summary>
    /// The type of token
    /// </summary>
    public string Token_Type { get; init; } = null!;

    /// <summary>
    /// Debugger summary shows the token type as the type part and the access token text as the data
    /// part, after whatever the base record adds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Token_Type)
        .Data.Add(Access_Token);
}
