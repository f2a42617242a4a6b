/*
 * Attaches a paging token under "page_token" to the content from RequestJson rather than
 * FilterRequestJson. Null base content stays null, and the token shows as the debugger id.
 */
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

public record PageTokenRequestJson : RequestJson
{
    public required string Token { get; init; } = "";

    protected override ExpandoObject? GetNextContent()
        => base.GetNextContent()?.AddProperty(Token, "page_token");

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Id.Add(Token);
}
