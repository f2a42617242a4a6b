/*
 * Models a Calendly routing form as nested immutable records: a form holds an optional array of
 * fields, and each field has an optional options record listing its selectable values. Each record
 * that has a readable name, label or value overrides the debugger display to append it after
 * whatever the base builder adds.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Calendly;

public record RoutingFormJson : JsonRecord<long>
{
	public string? Name { get; init; }
	public string? Description { get; init; }
	public string? Uuid { get; init; }
	public string? Last_Editor_Uuid { get; init; }
	public DateTimeOffset Edited_At { get; init; }
	/// <summary>
	/// Nullable, so a missing field list stays distinct from an empty one.
	/// </summary>
	public ImmutableArray<RoutingFormJsonField>? Fields { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Name);
}

public record RoutingFormJsonField : JsonRecord<long>
{
	public string? Label { get; init; }
	/// <summary>
	/// The field type reuses the event category custom field format enum.
	/// </summary>
	public EventCategoryJsonCustomFieldDefinitionFormat Kind { get; init; }
	public long Position { get; init; }
	public bool Required { get; init; }
	public string? Uuid { get; init; }
	public RoutingFormJsonFieldOptions? Options { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Type.Add(Kind)
		.Data.Add(Label);
}

public record RoutingFormJsonFieldOptions : JsonRecord
{
	public ImmutableArray<RoutingFormJsonFieldOptionSelectableOption>? Selectable_Options { get; init; }
}

public record RoutingFormJsonFieldOptionSelectableOption : JsonRecord
{
	public string? Value { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Value);
}
