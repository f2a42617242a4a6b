/*
 * Defines one agent per kind of matter-related participant row. All of them share a generic base
 * that passes each row, its input context, the target time zone and the role cache to ConvertItem
 * and yields the result. The conversion therefore lives in one place, and each subclass only fixes
 * the row type.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents;

/// <summary>
/// Converts the rows of one kind of a matter's related participants into matter participants,
/// gated by the participating-contact option, as the witness agent does; the engine lists one agent
/// for each kind below.
/// </summary>
internal abstract class MatterRelatedAgent<TData> : Agent<TData, Include_Any> where TData : MatterParticipantBase
{
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
	/// <summary>
	/// Role cache given to ConvertItem with every row; the same instance serves all rows of this
	/// agent.
	/// </summary>
	public required ParticipantRoleCache Roles { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
	{
		// With the option off this yields nothing for any row. With it on, each row yields exactly
		// one item, as ConvertItem returns it.
		if (Include_MatterParticipatingContact.IsEnabled())
			yield return ConvertItem(Input, InputContext, TargetTimeZone, Roles);
	}
}

/// <summary>
/// Each subclass ends in a semicolon instead of a body and adds nothing but its row type. A new
/// participant kind needs another such declaration whose type argument derives from
/// MatterParticipantBase.
/// </summary>
internal class MatterRelatedCaseContactOtherAgent : MatterRelatedAgent<MatterRelatedCaseContactOther>;

internal class MatterRelatedCaseStaffAgent : MatterRelatedAgent<MatterRelatedCaseStaff>;

internal class MatterRelatedCoCounselAgent : MatterRelatedAgent<MatterRelatedCoCounsel>;

internal class MatterRelatedContactAgent : MatterRelatedAgent<MatterRelatedContact>;

internal class MatterRelatedContactOtherAgent : MatterRelatedAgent<MatterRelatedContactOther>;

internal class MatterRelatedCourtAgent : MatterRelatedAgent<MatterRelatedCourt>;

internal class MatterRelatedDeceasedDefendantAgent : MatterRelatedAgent<MatterRelatedDeceasedDefendant>;

internal class MatterRelatedDefendantAgent : MatterRelatedAgent<MatterRelatedDefendant>;

internal class MatterRelatedDispursementAgent : MatterRelatedAgent<MatterRelatedDispursement>;

internal class MatterRelatedDistributeeAgent : MatterRelatedAgent<MatterRelatedDistributee>;

internal class MatterRelatedDoctorAgent : MatterRelatedAgent<MatterRelatedDoctor>;

internal class MatterRelatedExpertContactAgent : MatterRelatedAgent<MatterRelatedExpertContact>;

internal class MatterRelatedHospitalAgent : MatterRelatedAgent<MatterRelatedHospital>;

internal class MatterRelatedInsuranceCompanyAgent : MatterRelatedAgent<MatterRelatedInsuranceCompany>;

internal class MatterRelatedLienorAgent : MatterRelatedAgent<MatterRelatedLienor>;

internal class MatterRelatedOtherProviderAgent : MatterRelatedAgent<MatterRelatedOtherProvider>;

internal class MatterRelatedOtherReferralAgent : MatterRelatedAgent<MatterRelatedOtherReferral>;

internal class MatterRelatedPaidAdvertAgent : MatterRelatedAgent<MatterRelatedPaidAdvert>;

internal class MatterRelatedPlaintiffAgent : MatterRelatedAgent<MatterRelatedPlaintiff>;

internal class MatterRelatedPlaintiffAttorneyAgent : MatterRelatedAgent<MatterRelatedPlaintiffAttorney>;

internal class MatterRelatedPlaintiffDeadAgent : MatterRelatedAgent<MatterRelatedPlaintiffDead>;

internal class MatterRelatedPlaintiffOtherAgent : MatterRelatedAgent<MatterRelatedPlaintiffOther>;
