using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LinkedIn;

/// <summary>
/// Both strings are optional because the response often sends them empty or as whitespace.
/// </summary>
public record TextViewModelJson : DynamicJson
{
    // Oft leer oder whitespaces deswegen optional.
    [JsonPropertyName("text")]
    public string? Text { get; init; }

    // Oft leer oder whitespaces deswegen optional.
    [JsonPropertyName("accessibilityText")]
    public string? AccessibilityText { get; init; }

    /// <summary>
    /// Only Text is shown; AccessibilityText is left out of the summary.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Text);
}
