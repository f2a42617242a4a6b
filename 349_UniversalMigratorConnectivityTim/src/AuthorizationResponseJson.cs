/*
 * Holds the token type and access token read from an authorization response; both start as empty
 * strings rather than null.
 */
using System;

namespace UniversalMigrator.Connectivity.TimeSolv;

public record AuthorizationResponseJson : DisplayRecord

{
    public String Access_Token {get;init;} = String.Empty;

    public String Token_Type {get;init;} = String.Empty;

    /// <summary>
    /// The debugger display shows the token type and the access token.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Type.Add(Token_Type).Data.Add(Access_Token);
}
