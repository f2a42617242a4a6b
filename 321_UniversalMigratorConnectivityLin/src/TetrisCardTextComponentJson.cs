using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LinkedIn;

// Baut auf auf { Tetris: DiscoveryCard
//                  v2Components: {
//                    com.linkedin.tetris.component.TextComponent": {
//                      list: [
//                        text: { attributesV2: [ ... ], bidiResolvedDirection: "LTR", dash: { kind: "attributes...", location: ...}
public record TetrisCardTextComponentJson : DynamicJson
{
    /// <summary>
    /// Nullable because the text node may be absent.
    /// </summary>
    [JsonPropertyName("text")]
    public TextViewModelJson? Text { get; init; }

    /// <summary>
    /// With no Text this yields an empty sequence rather than a null child.
    /// </summary>
    public override IEnumerable<DynamicJson?> GetChildren() => new List<DynamicJson?> { Text }.WhereIsNotNull();

    /// <summary>
    /// Shows the nested text summary so the card reads by its content in the debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Add(Text);
}
