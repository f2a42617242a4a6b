namespace UniversalMigrator.Connectivity.ZenleVik;

/// <summary>
/// Represents a JSON-formatted response from the ZenleVik authorization endpoint.
/// </summary>
public record AuthorizationResponseJson
    : DisplayRecord
{
    /// <summary>
    /// Empty-string defaults keep string fields non-null when the reply omits them.
    /// </summary>
    public String Access_Token { get; init; } = String.Empty;

    public String Refresh_Token { get; init; } = String.Empty;

    public String Token_Type { get; init; } = String.Empty;

    public String Scope { get; init; } = String.Empty;

    public Int64? Expires_In { get; init; }

    /// <summary>
    /// Never read from the reply in practice; it is set after parsing from Expires_In.
    /// </summary>
    public DateTimeOffset? Expires_At { get; init; }

    /// <summary>
    /// Gets or sets the <b>Firm_Uuid</b> value.
    /// </summary>
    public string? Firm_Uuid { get; init; } = String.Empty;


    /// <inheritdoc cref="DisplayClass.GetDebuggerDisplayBuilder(DisplayBuilder)"/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Puts the raw access token into debugger output.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(this.Token_Type)
            .Data.Add(this.Access_Token);
    }
}
