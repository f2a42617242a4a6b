/*
 * Turns each cached legacy matter-contact record into one contact participant packet when the
 * matter-participating-contact include is enabled. The packet id and role are derived before the
 * frame is built. The contact id becomes the participant, and the matter id links the packet to
 * its matter.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Packets;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.ProLaw.Legacy;

namespace UniversalMigrator.Extract.ProLaw.Agents;

internal class MatterParticipatingContactAgent : Agent<MatterParticipatingContact, Include_Any>
{
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
	public required MatterParticipatingContactCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContact Input, QueryExtractorInputContext InputContext)
	{
		var id = Frame.AggregateId(Input.Id, MigrationDbContextTables.ContactPacket);
		var Include_Participant = Include_MatterParticipatingContact.IsEnabled();
		if (Include_Participant)
		{
			var role = Input.Role;
			// A client contact whose role is not already the client role gets a combined role
			// built from its role and the client role, so the client flag stays in the role text.
			if (Input.Is_Client && !role.AsText().Equals(LegacyRoles.Client))
				role = Frame.AggregateId(role, LegacyRoles.Client);
			var __IntermediateValue__ =
								new Frame<MatterParticipatingEntityPacket>
				{
					Original =
					{
						Id = id,
						Percentage = Input.Is_Bill_Rate,
						Matter = { Id = Input.MatterId },
						Participant =
							{
								Type = MigrationDbContextTables.ContactPacket,
								Id = Input.ContactId,
								Role = role
							}
					}
				}
			.Create();
			yield return __IntermediateValue__;
		}
	}

    protected override IAsyncEnumerable<MatterParticipatingContact> GetItemsAsync(CancellationToken Token) => Cache;
}
