/*
 * Holds one custom field definition read from JSON, mapping each key to a property. Groups and
 * Practice_Ids are nullable arrays, so a missing key leaves them null rather than empty.
 */
#nullable enable
using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawcus;

public record CustomFieldDefinitionJson : global::System.Text.Json.JsonRecord
{
	[JsonPropertyName("type")]
	public CustomFieldDefinitionJsonType Type { get; init; }

	[JsonPropertyName("name")]
	public string Name { get; init; }

	[JsonPropertyName("isDefault")]
	public bool IsDefault { get; init; }

	[JsonPropertyName("isRequired")]
	public bool IsRequired { get; init; }

	[JsonPropertyName("groups")]
	public ImmutableArray<string>? Groups { get; init; }

	[JsonPropertyName("practice_ids")]
	public ImmutableArray<long>? Practice_Ids { get; init; }

	[JsonPropertyName("option")]
	public string? Option { get; init; }

	/// <summary>
	/// The debugger text adds Type as the type part and Name as the data to what the base record
	/// already shows.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Type)
			.Data.Add(Name)
		;
	}
}
