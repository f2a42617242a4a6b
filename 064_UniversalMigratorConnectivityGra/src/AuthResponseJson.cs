/*
 * Carries a token endpoint's JSON reply, with property names matching its snake_case fields; the
 * debugger display shows the token type and access token.
 */
using System;

namespace UniversalMigrator.Connectivity.Graph;

public record AuthResponseJson : DisplayRecord
{
    public string? Access_Token { get; init; }
    public string? Refresh_Token { get; init; }
    public string? Token_Type { get; init; }
    public string? Scope { get; init; }
    public long? Expires_In { get; init; }
    /// <summary>
    /// Set by AuthorizeAsync from Expires_In.
    /// </summary>
    public DateTimeOffset? Expires_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Token_Type).Data.Add(Access_Token);
}
