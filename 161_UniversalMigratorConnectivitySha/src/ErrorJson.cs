/*
 * Carries an error's code and message; the debugger display shows the code as its identifier and
 * the message as its data.
 */
namespace UniversalMigrator.Connectivity.Sharepoint;

public record ErrorJson : DisplayRecord
{
	public string? Code { get; init; }
	public string? Message { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder)
	=>
	base.GetDebuggerDisplayBuilder(Builder)
	.Id.Add(Code)
	.Data.Add(Message);
}
