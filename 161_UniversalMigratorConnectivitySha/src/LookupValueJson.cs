/*
 * Pairs a numeric lookup id with its text value; the debugger display shows the id as identifier
 * and the text as data.
 */
namespace UniversalMigrator.Connectivity.Sharepoint;

public record LookupValueJson : DisplayRecord
{
	public long LookupId { get; init; }
	public string? LookupValue { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder)
	=>
	base.GetDebuggerDisplayBuilder(Builder)
	.Id.Add(LookupId)
	.Data.Add(LookupValue);
}
