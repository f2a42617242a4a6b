/*
 * Record for a field definition whose debugger display appends FieldName.
 */
namespace UniversalMigrator.Connectivity.Tallerel;

public record VitalDefinitionJson : JsonBase<long>
{
	/// <summary>
	/// The `null!` only silences nullable warnings, so the value stays null unless an initializer
	/// sets it.
	/// </summary>
	public string FieldName { get; init; } = null!;
	public string TitleOverride { get; init; } = null!;
	public long SortOrder { get; init; }
	public long? ContingentOnVisibleSectionId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(FieldName);
	}
}
