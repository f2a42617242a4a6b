/*
 * Models one picklist option of a custom field definition, keyed by a string id rather than a
 * long.
 */
namespace UniversalMigrator.Connectivity.ZenleVik;


public record CustomFieldDefinitionPicklistOptionJson : JsonBase<string>
{
	/// <summary>
	/// Refers back to the owning definition through its long id.
	/// </summary>
	public IdReferenceJson<long, CustomFieldDefinitionJson>? CustomFieldDefinition { get; init; }

	public string? Key { get; init; }

	public string? Option { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).
			Data.Add(Option);

	public CustomFieldDefinitionPicklistOptionJson() { }
}
