/*
 * Converts each legacy witness record into at most one output object through ConvertItem, passing
 * along the target time zone and the participant role cache.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents;

internal class MatterRelatedWitnessAgent : Agent<MatterRelatedWitness, Include_Any>
{
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
	public required ParticipantRoleCache Roles { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(MatterRelatedWitness Input, QueryExtractorInputContext InputContext)
	{
		// The participating-contact switch gates this output, so when that switch is off the
		// stream ends empty and no witness output appears.
		if (Include_MatterParticipatingContact.IsEnabled())
			yield return ConvertItem(Input, InputContext, TargetTimeZone, Roles);
	}
}
