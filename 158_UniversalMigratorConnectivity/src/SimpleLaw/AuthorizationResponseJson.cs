/*
 * Token fields from an authorization response, all nullable so absent values stay null.
 */
using System;

namespace UniversalMigrator.Connectivity.SimpleLaw;

public record AuthorizationResponseJson : DisplayRecord
{
    public string? Access_Token { get; init; }
    
    public string? Refresh_Token { get; init; }

    public string? Token_Type { get; init; } 
    
    public long? Create_At { get; init; }
    
    public long? Expires_At { get; init; }

    /// <summary>
    /// The debugger display shows only the token type and the access token.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Token_Type)
        .Data.Add(Access_Token);
}
