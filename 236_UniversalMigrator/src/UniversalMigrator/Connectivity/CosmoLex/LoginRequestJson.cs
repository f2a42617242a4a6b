namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// CosmoLex login request data.
/// </summary>
public record LoginRequestJson : DisplayRecord
{
    public string Username { get; init; } = /*lang=json,strict*/ "";

    public string Password { get; init; } = /*lang=json,strict*/ "";

    /// <summary>
    /// Shows the username in the debugger display, with the password masked.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base
        .GetDebuggerDisplayBuilder(Builder)
        .Data.AddNameValue(Username, Password.IsNotBlank() ? "***" : null);
}
