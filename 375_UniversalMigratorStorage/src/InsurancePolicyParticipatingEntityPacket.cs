/*
 * Links an insurance policy to a participant that has a kind and role, and supplies the role
 * strings used for that role.
 */
namespace UniversalMigrator.Storage;

public class InsurancePolicyParticipatingEntityPacket
	: Packet
{
	/// <summary>
	/// Valid only when the base packet, the policy id and the participant are all valid; the
	/// &amp;&amp; chain stops at the first check that fails.
	/// </summary>
	public override bool IsValid()
		=> base.IsValid()
		&& InsurancePolicy.IsValid()
		&& Participant.IsValid();

	public InsurancePolicyPacketId InsurancePolicy { get; set; } = new();
	public PolymorphicIdKindRole Participant { get; set; } = new();
}

public static class InsurancePolicyParticipatingEntityPacketRoles
{
	/// <summary>
	/// These two roles are fixed 32-character hexadecimal ids, while each role below uses its own
	/// member name as its value.
	/// </summary>
	public static string Insurer { get; } = "249CF6EA41D34527A799B252D3CBA64E";
	public static string Adjuster { get; } = "25324AF052294C8F8DC37C7027F06ACE";

	// Roles of the CasePeer database extract (316): their text is not in this repository, so each
	// gives its own name.
	public static string SupervisorAdjuster { get; } = nameof(SupervisorAdjuster);
	public static string MedpayAdjuster { get; } = nameof(MedpayAdjuster);
	public static string MedpaySupervisorAdjuster { get; } = nameof(MedpaySupervisorAdjuster);
	public static string PdAdjuster { get; } = nameof(PdAdjuster);
	public static string PdSupervisorAdjuster { get; } = nameof(PdSupervisorAdjuster);
	public static string CompanyContact { get; } = nameof(CompanyContact);
	public static string PersonContact { get; } = nameof(PersonContact);
	public static string PointOfContact { get; } = nameof(PointOfContact);
	public static string SubrogationCompany { get; } = nameof(SubrogationCompany);
	public static string Subrogation { get; } = nameof(Subrogation);
}
