/*
 * Holds the image part of a LinkedIn card as read by System.Text.Json. Both texts are nullable, so
 * a payload that omits them still deserializes.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LinkedIn;

public record ImageViewModelJson : DynamicJson
{
    // Oft leer oder whitespaces deswegen optional.
    [JsonPropertyName("actionTarget")]
    public string? ActionTarget { get; init; }

    // Oft leer oder whitespaces deswegen optional.
    [JsonPropertyName("accessibilityText")]
    public string? AccessibilityText { get; init; }

    /// <summary>
    /// A null array means the property was absent or JSON null, and single entries may also be
    /// null.
    /// </summary>
    [JsonPropertyName("attributes")]
    public ImmutableArray<DynamicJson?>? Attributes { get; init; }

    /// <summary>
    /// The debugger text shows the accessibility text as data and the action target as postfix.
    /// Attributes are left out.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(AccessibilityText)
            .Postfix.Add(ActionTarget);
}
