namespace UniversalMigrator.Connectivity.Leap;

/// <summary>
/// Represents a table in LEAP.
/// </summary>
public record TableJson : DisplayRecord
{
    /// <summary>
    /// Gets or sets the table identifier.
    /// </summary>
    [JsonPropertyName("id")]
    public string TableId { get; init; } = "";

    /// <summary>
    /// Gets or sets the JavaScript name of the table.
    /// </summary>
    [JsonPropertyName("jsname")]
    public string JsName { get; init; } = "";

    /// <summary>
    /// Gets or sets the name of the table.
    /// </summary>
    [JsonPropertyName("tablename")]
    public string TableName { get; init; } = "";

    /// <inheritdoc/>
    /// <remarks>
    /// Represents the ID and JsName properties.
    /// </remarks>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The identifier goes in the Id section so that tables can be told apart at a glance. The
        // Data section then pairs the table name with its JsName as a mapping, for example
        // "matter" mapped to "Matter". Empty strings are shown as they are, since every property
        // defaults to "" rather than null.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Id
                .Add(TableId)
            .Data
                .AddMapping(TableName, JsName);
    }
}
