/*
 * Holds one custom field value read from JSON, with optional matter and contact field ids.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public record CustomFieldValueJson : DisplayRecord
{
	public Guid? MatterFieldId { get; init; }
	public Guid? ContactFieldId { get; init; }
	public string? Name { get; init; }
	public string? Value { get; init; }

	/// <summary>
	/// The debugger display shows Name paired with Value.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.AddNameValue(Name, Value);
}
