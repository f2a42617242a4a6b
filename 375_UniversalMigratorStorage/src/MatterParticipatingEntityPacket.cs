/*
 * Links a participant, with a kind and a role, to a matter, and can carry a share as a Percentage.
 * The link is valid only when the base packet, the matter reference and the participant are all
 * valid.
 */
namespace UniversalMigrator.Storage;

public class MatterParticipatingEntityPacket : Packet,
    IPercentage
{
	/// <summary>
	/// Stays null when no share is given. It is not part of the validity check.
	/// </summary>
	public decimal? Percentage { get; set; }

	//=========================================================================================================================
	#region PROPERTIES_INLINE
	public MatterPacketId Matter { get; set; } = new MatterPacketId();
	public PolymorphicIdKindRole Participant { get; set; } = new PolymorphicIdKindRole();
	#endregion
	//=========================================================================================================================
	#region METHODS

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder);

	public override bool IsValid()
	{
		// A matter reference with a blank Id fails this check, and so does a participant missing
		// its Id or Type.
		return base.IsValid() &&
			Matter.IsValid() &&
			Participant.IsValid();
	}

	#endregion
}
