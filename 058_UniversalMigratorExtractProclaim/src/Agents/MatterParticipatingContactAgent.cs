/*
 * Turns each cached link between a matter and a contact into a participating-entity packet. The
 * link's role id is replaced by the role's subject when the role cache knows that role.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Proclaim.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Proclaim.Agents;

internal class MatterParticipatingContactAgent : Agent<MatterParticipatingContact, Include_MatterParticipatingContact>
{
    public required MatterParticipatingContactCache Cache { protected get; init; }
    public required ParticipantRoleCache Roles { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContact Input, QueryExtractorInputContext InputContext)
    {
		var matterId = Input.MatterId;
		var participantId = $"{Input.ContactId}";
		var participantRoleId = Input.ParticipantRoleId;

		// An unknown role id is kept as it is, so the packet still carries a role.
		if (Roles.ById.TryGetValue(participantRoleId) is { } role)
			participantRoleId = role.Subject;

        // The packet id uses the untranslated role id, so two roles with the same subject on the
        // same contact stay as separate packets.
        yield return new Frame<MatterParticipatingEntityPacket>
        {
	        Original =
	        {
                Id = Frame.AggregateId(matterId, participantId, Input.ParticipantRoleId),

				Matter = { Id = matterId },
				Participant =
				{
					Type = MigrationDbContextTables.ContactPacket,
					Id = participantId,
					Role = participantRoleId
				}
	        }
        }.Create();
	}

    /// <summary>
    /// Items come from the preloaded cache and not from a query.
    /// </summary>
    protected override IAsyncEnumerable<MatterParticipatingContact> GetItemsAsync(CancellationToken Token)
    {
        return Cache.Values.ToAsyncEnumerable();
    }
}
