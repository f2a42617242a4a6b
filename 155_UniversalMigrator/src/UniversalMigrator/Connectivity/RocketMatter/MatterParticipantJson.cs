/*
 * Links a contact to a matter under a role, shown in the debugger's type section.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public record MatterParticipantJson : LongJsonBase
{
	public long ContactId { get; init; }
	public long MatterId { get; init; }
	/// <summary>
	/// Required, so every object initializer must set Role.
	/// </summary>
	public required string Role { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Type.Add(Role);
}
