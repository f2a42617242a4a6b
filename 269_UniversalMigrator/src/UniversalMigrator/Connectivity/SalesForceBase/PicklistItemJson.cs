/*
 * Holds one picklist entry read from JSON: its active and default flags, label and value, and the
 * set of parent picklist indexes it is valid for, which a custom converter reads from the
 * "validFor" property.
 */
using System.Data;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SalesForceBase;

public record PicklistItemJson : JsonRecord, IHasId<string>
{
	public bool Active { get; init; }

	public bool DefaultValue { get; init; }

	public string? Label { get; init; }

	public string? Value { get; init; }

	[JsonConverter
	(
		typeof(SalesforceValidForConverter)
	)]
	[JsonPropertyName
	(
		"validFor"
	)]
	public ImmutableHashSet<int> ValidForParentPicklistIndexes { get; init; }

	/// <summary>
	/// Value doubles as the identifier, so entries without a value have a null id.
	/// </summary>
	string IHasId<string>.Id => Value;

	public override DisplayBuilder GetDebuggerDisplayBuilder
	(
		DisplayBuilder Builder
	)
	=>
	base
		.GetDebuggerDisplayBuilder
		(
			Builder
		)
		.Id
		.Add
		(
			Value
		)
		.Data
		.Add
		(
			Label
		)
		.Status
		.IsNotArchived
		(
			Active
		)
		.Status
		.IsDefault
		(
			DefaultValue
		);
}
