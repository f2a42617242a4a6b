using UniversalMigrator.Data.Tables;

using System.Collections.Immutable;
using System.Linq;
using System.Text.Json.Serialization;
using NodaTime;
using UniversalMigrator.Connectivity.CosmoLex.Serialization;

namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// JSON DTO for a single custom field value.
/// </summary>
public record CustomFieldValueJson : JsonBase<long?>
{
    /// <summary>
    /// The value of the custom field.
    /// </summary>
    [JsonPropertyName("value")]
    [Display("Value", Taxonomies.Amount, Statuses.EquivalentPreview)]
    public required string Value { get; init; }

    /// <summary>
    /// The id of the custom field definition this value was created from.
    /// </summary>
    [JsonPropertyName("customFieldDefinitionId")]
    [Display("Custom Field Definition", Taxonomies.Id, Statuses.Loaded)]
    public required long CustomFieldDefinitionId { get; init; }

    /// <summary>
    /// The id of the definition this value belongs to.
    /// </summary>
    [JsonPropertyName("definitionId")]
    [Display("Definition", Taxonomies.Id, Statuses.Loaded)]
    public required long DefinitionId { get; init; }

    /// <summary>
    /// The property name for this field.
    /// </summary>
    [JsonPropertyName("field")]
    [Display("Field", Statuses.Loaded)]
    public required string Field { get; init; }

    /// <summary>
    /// The UI renderer type used for this field.
    /// </summary>
    [JsonPropertyName("renderer")]
    [Display("Renderer", Statuses.Loaded)]
    public required string Renderer { get; init; }

    /// <summary>
    /// The display order of this field within its containing parent.
    /// </summary>
    [JsonPropertyName("ordinal")]
    [Display("Ordinal", Taxonomies.Ordinal, Statuses.Loaded)]
    public required long Ordinal { get; init; }

	/// <summary>
	/// The debugger summary shows only the raw value string after the base display. The id type is
	/// nullable here, so the base part may carry no id, and values from different definitions can
	/// look the same unless the Field and definition ids are inspected.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
       base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Value);
}
