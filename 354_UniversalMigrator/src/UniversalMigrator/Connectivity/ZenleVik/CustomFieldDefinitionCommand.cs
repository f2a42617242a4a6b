/*
 * Holds a custom field definition request. GetNextContent adds the name, parent type, field type
 * and picklist options to the base content, each under its nameof name.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;


namespace UniversalMigrator.Connectivity.ZenleVik;


public record CustomFieldDefinitionCommand : Command
{
	public Optional<string> Name { get; init; } = new();

	public Optional<CustomFieldDefinitionParentType> Parent_Type { get; init; } = new();

	public Optional<CustomFieldDefinitionFieldType> Field_Type { get; init; } = new();

	/// <summary>
	/// Unlike the Optional fields, this has no default, so it stays null unless set, and McAdd then
	/// receives null.
	/// </summary>
	public ImmutableList<CustomFieldDefinitionPicklistOptionCommand>? List_Options { get; init; }

	protected override ExpandoObject GetNextContent() =>
		base.GetNextContent().
			McAdd(Name, nameof(Name)).
			McAdd(Parent_Type, nameof(Parent_Type)).
			McAdd(Field_Type, nameof(Field_Type)).
			McAdd(List_Options, nameof(List_Options));

	public CustomFieldDefinitionCommand() { }
}
