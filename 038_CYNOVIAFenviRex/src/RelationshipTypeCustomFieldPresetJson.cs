/*
 * One preset record keyed by string; every property is required, so System.Text.Json rejects JSON
 * missing any of them.
 */
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex;

public record RelationshipTypeCustomFieldPresetJson : JsonBase<string, RelationshipTypeCustomFieldPresetForeignKeysJson>
{
    public required string Name { get; init; }

    public required string Value { get; init; }

    public required long ListOrder { get; init; }

    [JsonConverter(typeof(System.Text.Json.Serialization.BoolJsonConverter_TF))]
    public required bool IsDefault { get; init; }

    /// <summary>
    /// The debugger display is the base text with Name added to its data.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
