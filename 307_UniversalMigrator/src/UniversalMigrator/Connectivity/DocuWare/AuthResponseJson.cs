/*
 * Holds the token fields returned by an authentication call, with property names that follow the
 * snake_case keys of an OAuth token response. Its debugger display is built from the token type
 * and the access token.
 */
namespace UniversalMigrator.Connectivity.DocuWare;

public record AuthResponseJson : DisplayRecord
{
    public string?  Id_Token       { get; init; }
    public string?  Access_Token   { get; init; }
    public string?  Refresh_Token  { get; init; }
    public string?  Token_Type     { get; init; }
    public string?  Scope          { get; init; }
    public long?    Expires_In     { get; init; }
    public DateTimeOffset?  Expires_At     { get; init; }


    #region Debugging


    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The access token itself goes into the display text, so it shows wherever that text
        // appears.
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(Token_Type).Data.Add(Access_Token);
    }


    #endregion
}
