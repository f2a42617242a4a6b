/*
 * Holds one form instance read from JSON: custom field definitions, optional contact and matter
 * IDs, role, status and form identifiers, with Role added to its debugger status text.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

public record CustomFormCustomFieldValueContainerJsonMatterFormForm : JsonRecord
{
	public ImmutableArray<CustomFieldDefinitionJson>? CustomControlList { get; init; }

	public long? ContactId { get; init; }

	public long? MatterId { get; init; }

	public string? UniqueFormId { get; init; }

	public string? Role { get; init; }

	/// <summary>
	/// Unlike the IDs, ActiveStatus is not nullable, so it defaults to zero when not set.
	/// </summary>
	public long ActiveStatus { get; init; }

	public string? InstantiatedFid { get; init; }

	public string? FormIdentifier { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Status.Add(Role);
}
