/*
 * Reads one entity entry of a card: a control name used for display, plus six sub-parts, four of
 * them kept as untyped base records.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LinkedIn;

public record TetrisCardEntityComponentJson : DynamicJson
{
    [JsonPropertyName("controlName")]
    public string? ControlName { get; init; }

    [JsonPropertyName("metadata")]
    public DynamicJson? Metadata { get; init; }
    [JsonPropertyName("image")]
    public DynamicJson? Image { get; init; }
    [JsonPropertyName("caption")]
    public DynamicJson? Caption { get; init; }
    [JsonPropertyName("subComponent")]
    public DynamicJson? SubComponent { get; init; }
    [JsonPropertyName("titleV2")]
    public TetrisCardTextComponentJson? TitleV2 { get; init; }
    [JsonPropertyName("subtitle")]
    public TextViewModelJson? Subtitle { get; init; }

    /// <summary>
    /// All six sub-parts become children in this fixed order. ControlName is a plain string, so it
    /// is not among them.
    /// </summary>
    public override IEnumerable<DynamicJson?> GetChildren() =>
        new List<DynamicJson?> { Metadata, Image, Caption, SubComponent, TitleV2, Subtitle }
        .WhereIsNotNull();

    /// <summary>
    /// The debugger text uses ControlName as the id and appends the title, so entries can be told
    /// apart by control and visible title.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(ControlName)
            .Add(TitleV2);
}
