/*
 * Wraps one optional string value and shows it as the data part of the debugger display.
 */
namespace UniversalMigrator.Connectivity.Sharepoint;

public record StringValueJson : DisplayRecord
{
	public string? StringValue { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder)
	=>
	base.GetDebuggerDisplayBuilder(Builder)
	.Data.Add(StringValue);
}
