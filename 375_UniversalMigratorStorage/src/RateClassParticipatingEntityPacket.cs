/*
 * Links a rate class to a participant with an hourly rate and an optional effective period. The
 * debugger shows, for example, "350/Hr" after the ids.
 */
namespace UniversalMigrator.Storage;

public class RateClassParticipatingEntityPacket
	: Packet
{
	public RateClassPacketId RateClass { get; set; } = new();
	public PolymorphicIdKindRole Participant { get; set; } = new();
	public DateTimeOffset? Effective_From { get; set; }
	public DateTimeOffset? Effective_Till { get; set; }
	public decimal HourlyRate { get; set; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add([Participant.Id, RateClass.Id])
		.Postfix.Add($"{HourlyRate}/Hr");

	/// <summary>
	/// Validity ignores the rate and the dates; it checks only the base packet and both ids.
	/// </summary>
	public override bool IsValid()
		=> base.IsValid()
		&& RateClass.IsValid()
		&& Participant.IsValid();
}
