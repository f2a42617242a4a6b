/*
 * Client type record read from JSON, with Id mapped from the ClientTypeId property and the type
 * name shown in the debugger display.
 */
namespace UniversalMigrator.Connectivity.LandeDex;

public record ClientTypeJson:JsonRecord<Int64>
{
	[JsonPropertyName("ClientTypeId")]
	public override Int64 Id { get; init; }
	
	public String ClientTypeName { get; init; } = null!;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	=> base.GetDebuggerDisplayBuilder(Builder)
	.Data	.Add(ClientTypeName);
}
