/*
 * Client email address record read from JSON; its Id comes from the ClientEmailId property.
 */
namespace UniversalMigrator.Connectivity.LandeDex;

public record ClientEmailAddressJson:JsonRecord<Int64>
{
	[JsonPropertyName("ClientEmailId")]
	public override Int64 Id { get; init; }
	
	public Int64 ClientId { get; init; }
	
	public String? Email { get; init; }
	
	/// <summary>
	/// Only the email shows in the debugger display; ClientId is left out.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	=> base.GetDebuggerDisplayBuilder(Builder)
	.Data	.Add(Email)
	;
}
