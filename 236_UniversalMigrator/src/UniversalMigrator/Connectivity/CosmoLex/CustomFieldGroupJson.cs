using UniversalMigrator.Data.Tables;

using System;
using System.Collections.Immutable;
using System.Text.RegularExpressions;
using System.Text.Json.Serialization;
using NodaTime;
using UniversalMigrator.Connectivity.CosmoLex.Serialization;

namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// JSON DTO for a CosmoLex Custom Field Group. Describes a logical grouping of custom field definitions,
/// including its display title and description.
/// </summary>
public record CustomFieldGroupJson : JsonBase<long>
{
    /// <summary>
    /// Display title of this group of custom fields.
    /// </summary>
	[JsonPropertyName("title")]
    [Display("Title", Statuses.EquivalentPreview)]
    public required string Title { get; init; }

    /// <summary>
    /// Optional longer description of the group's purpose.
    /// </summary>
    [JsonPropertyName("description")]
    [Display("Description", Statuses.EquivalentPreview)]
    public required string? Description { get; init; }

    /// <summary>
    /// The resource type the fields in this group apply to.
    /// </summary>
    [JsonPropertyName("resourceType")]
    [Display("Type", Statuses.EquivalentPreview)]
    public required CustomFieldParentType ResourceType { get; init; }

    /// <summary>
    /// Whether this is the default custom field group for <see cref="ResourceType"/>.
    /// </summary>
    [JsonPropertyName("isDefault")]
    [Display("Is Default?", Taxonomies.IsDefault, Statuses.EquivalentPreview)]
    public required bool IsDefault { get; init; }

    /// <summary>
    /// How the group is rendered in the UI.
    /// </summary>
    [JsonPropertyName("selectionType")]
    [Display("Selection Type", Statuses.EquivalentPreview)]
    public required string? SelectionType { get; init; }

    /// <summary>
    /// References to the custom field definitions that belong to this group.
    /// </summary>
    [JsonPropertyName("customFieldDefinitions")]
    public ImmutableArray<IdReference<long, CustomFieldDefinitionJson>>? CustomFieldDefinitions { get; init; }

	/// <summary>
	/// Extends the base debugger display with the resource type, the title and the default flag, in
	/// that order, so groups for different resource types stay distinguishable in the debugger. The
	/// description, selection type and definition references are left out of the summary; they
	/// still take part in the record's value equality, except that the optional definition array
	/// compares by reference.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
       base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(this.ResourceType)
            .Data.Add(this.Title)
            .Status.IsDefault(this.IsDefault);
}
