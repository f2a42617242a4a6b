/*
 * Models a custom field definition as read from ZenleVik, keyed by a long id, with its name,
 * parent type, field type and any picklist options.
 */
using System.Collections.Immutable;


namespace UniversalMigrator.Connectivity.ZenleVik;


public record CustomFieldDefinitionJson : JsonBase<long>
{
	public string? Name { get; init; }

	public CustomFieldDefinitionParentType Parent_Type { get; init; }

	public CustomFieldDefinitionFieldType Field_Type { get; init; }

	public ImmutableArray<CustomFieldDefinitionPicklistOptionJson>? List_Options { get; init; }

	/// <summary>
	/// Both enum values go to the Type part and Name to the Data part, in that order.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).
			Type.Add(Parent_Type).
			Type.Add(Field_Type).
			Data.Add(Name);

	public CustomFieldDefinitionJson() { }
}
