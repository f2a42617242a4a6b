/*
 * Turns each legacy matter-contact link into one MatterParticipatingEntityPacket frame that marks
 * the participant as a contact and takes its role from the relationship-type cache. Nothing is
 * yielded when Include_MatterParticipatingContact is disabled.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeTia.Caching;
using UniversalMigrator.Extract.ValmeTia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeTia.Agents;

class MatterParticipatingContactAgent : Agent<MatterParticipatingContact, Include_Any>
{
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
	public required RelationshipTypeCache RelationshipTypes { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContact Input, QueryExtractorInputContext InputContext)
	{
		// The Id is checked before the include switch, so a record with no Id fails even when this
		// output is disabled.
		string Id = Input.Id ?? throw Assert.Failure();

		if (!Include_MatterParticipatingContact.IsEnabled())
		{
			yield break;
		}

		// Role is the Subject of the first cached relationship type for this id, and a missing
		// match or a null Subject throws.
		string? Role = RelationshipTypes.ByIds[Input.RelationShipTypeId].FirstOrDefault()?.Subject ?? throw Assert.Failure();

		yield return new Frame<MatterParticipatingEntityPacket>
		{
			Original =
			{
				Id = Id,
				Matter = { Id = Input.MatterId },
				Participant =
				{
					Type = MigrationDbContextTables.ContactPacket,
					Id = Input.ContactId,
					Role = Role,
				},
			}
		}.Create();
	}
}
