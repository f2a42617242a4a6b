using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

/// <summary>
/// Links each participant row's user to its matter in the row's role. The row id is the matter's,
/// so the id adds the user and role to keep the participants of one matter apart.
/// </summary>
internal class MatterParticipatingUserAgent : Agent<MatterParticipatingUser, Include_Any>
{
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(MatterParticipatingUser Input, QueryExtractorInputContext InputContext)
	{
		if (Include_MatterParticipatingUser.IsEnabled())
		{
			var MatterId = GetMatterId(Input.ClientCode, Input.MatterCode);

			yield return new Frame<MatterParticipatingEntityPacket>
			{
				Original =
				{
					Id = GetMatterParticipatingUserId(Frame.AggregateId(MatterId, Input.User_Id, Input.Role)),
					Matter =
					{
						Id = MatterId
					},
					Participant =
					{
						Type = MigrationDbContextTables.UserPacket,
						Id = Input.User_Id,
						Role = Input.Role
					}
				}
			}.CreateIfValid();
		}
	}
}
