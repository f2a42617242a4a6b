/*
 * Holds a cancellation's attribution and reason and adds both to the base debugger display.
 */
namespace UniversalMigrator.Connectivity.Calendly;

public record EventJsonCancellation : JsonBase
{
	public string Attribution { get; init; }
	public string Reason { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Attribution, Reason);
}
