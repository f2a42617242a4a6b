/*
 * Walks the participant rows held in MatterParticipantCache instead of querying for items. When
 * its include flag is on, it turns each row into a packet linking a contact to a matter under a
 * role name.
 */
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FenteniaCloud.Legacy;

using UniversalMigrator.Storage;

using static UniversalMigrator.Extract.FenteniaCloud.Agents.AgentHelpers;

using AgentBase = UniversalMigrator.Extract.FenteniaCloud.Agents.Agent<UniversalMigrator.Extract.FenteniaCloud.Legacy.MatterParticipatingContact, UniversalMigrator.Agents.Include_Any>;

namespace UniversalMigrator.Extract.FenteniaCloud.Agents;

internal class MatterParticipatingContactAgent : AgentBase
{
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
	public required MatterParticipantCache Cache { protected get; init; }
	public required MatterParticipantRoleCache ParticipantRoles { protected get; init; }
	public required ContactOutlookItemCache Contacts { protected get; init; }

	/// <summary>
	/// Returns the cache itself as the item stream, so no separate query runs for participant rows.
	/// </summary>
	protected override IAsyncEnumerable<MatterParticipatingContact> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContact Input, QueryExtractorInputContext InputContext)
	{
		string MatterParticipatingContact_Id = $"{Input.Id}";

		if(FlagOptions.IsEnabled(Include_MatterParticipatingContact, false))
		{
			// Falls back to the role name "Contact" when the row's role id is not found in
			// ParticipantRoles.
			var Role = "Contact";

			if(ParticipantRoles.ById.TryGetValue(Input.RoleId, out var MatterParticipantRole))
			{
				Role = MatterParticipantRole.DisplayName;
			}

			// Keyed by the participant row's own id; the contact id is resolved through the
			// contacts cache.
			yield return new Frame<MatterParticipatingEntityPacket>()
			{
				Original =
				{
					Id = MatterParticipatingContact_Id,

					Matter =
					{
						Id = $"{Input.MatterId}",
					},
					Participant =
					{
						Type = MigrationDbContextTables.ContactPacket,
						Id = GetContactId(Input.ContactId, Contacts),

						Role = Role,
					},
				},
			}
				.WithMeta(TargetTimeZone, Input)
				.CreateIfValid()
			;
		}
	}
}
