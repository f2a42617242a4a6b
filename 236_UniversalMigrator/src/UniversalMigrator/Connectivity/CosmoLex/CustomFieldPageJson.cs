using UniversalMigrator.Data.Tables;

using System.Collections.Immutable;
using System.Text.Json.Serialization;
using NodaTime;
using UniversalMigrator.Connectivity.CosmoLex.Serialization;

namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// JSON DTO for a Custom Field Page, a page template holding custom field values in a particular order.
/// </summary>
public record CustomFieldPageJson : JsonBase<long>
{
    /// <summary>
    /// The display order of this page.
    /// </summary>
    [JsonPropertyName("ordinal")]
    [Display("Ordinal", Taxonomies.Ordinal, Statuses.EquivalentPreview)]
    public required long Ordinal { get; init; }

    /// <summary>
    /// The title of the page template this page is based on.
    /// </summary>
    [JsonPropertyName("pageTemplateTitle")]
    [Display("Page Template Title", Statuses.EquivalentPreview)]
    public required string PageTemplateTitle { get; init; }

    /// <summary>
    /// The custom field values rendered on this page.
    /// </summary>
    [JsonPropertyName("customFieldValues")]
    public ImmutableArray<CustomFieldValueJson>? CustomFieldValues { get; init; }

	/// <summary>
	/// Shows only the page template title after the base display. Ordinal and the field values are
	/// left out, so two pages built from the same template look alike in the debugger even when
	/// their order or contents differ.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
       base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.PageTemplateTitle);
}
