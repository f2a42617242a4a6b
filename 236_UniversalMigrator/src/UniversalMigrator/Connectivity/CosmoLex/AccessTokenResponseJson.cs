namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// CosmoLex API access token response data.
/// </summary>
public record AccessTokenResponseJson : DisplayRecord
{
    public string Client_Id { get; init; } = /*lang=json,strict*/ "";

    public string Access_Token { get; init; } = /*lang=json,strict*/ "";

    public string Refresh_Token { get; init; } = /*lang=json,strict*/ "";

    /// <summary>
    /// Only the access token appears in the debugger display, masked.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base
        .GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Access_Token.IsNotBlank() ? "***" : null)
        ;
}
