/*
 * Maps one legacy matter-contact link row to a matter participant packet naming a contact, with
 * the role shown by its subject from the role cache.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.EvlaVel.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.EvlaVel.Agents;

class MatterParticipatingContactLinkAgent : Agent<MatterParticipatingContactLink, Include_MatterParticipatingContact>
{
	public required MatterParticipatingContactRoleCache Roles { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContactLink Input, QueryExtractorInputContext InputContext)
	{
		// The id combines matter, role and display order, so the same role may repeat on a matter
		// as long as the display orders differ.
		var id = Frame.AggregateId(Input.MatterId,
			Input.MatterParticipatingContactRoleId,
			$"{Input.DisplayOrder}");

		yield return
			new Frame<MatterParticipatingEntityPacket>
			{
				Original =
				{
					Id = id,
					Matter = { Id = Input.MatterId },
					Participant =
					{
						Type = MigrationDbContextTables.ContactPacket,
						Id = MatterParticipatingContactId(Input.MatterParticipatingContactId),
						Role = Roles.ById.TryGetValue(Input.MatterParticipatingContactRoleId,
							default(MatterParticipatingContactRole))?.Subject
							?? Input.MatterParticipatingContactRoleId,
					},
				}
			}
			.Create();
	}
}
