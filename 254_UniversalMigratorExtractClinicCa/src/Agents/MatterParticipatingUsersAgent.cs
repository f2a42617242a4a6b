using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ClinicCases.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClinicCases.Agents;

/// <summary>
/// Each enabled assignment of a user to a case makes the user take part in the matter; the user
/// is found by user name.
/// </summary>
internal class MatterParticipatingUsersAgent : Agent<MatterParticipatingUsers, Include_MatterParticipatingUser>
{
	public required UserCache_ByUsername UserCache_ByUsername { protected get; init; }

	protected override async EmittableAsync ConvertItemAsync(MatterParticipatingUsers Input, QueryExtractorInputContext InputContext)
	{
		if (!Input.Enabled)
			yield break;

		var MatterId = $"{Input.Matter_Id}";
		yield return new Frame<MatterParticipatingEntityPacket>
		{
			Original =
			{
				Id = Frame.AggregateId(MatterId, $"{Input.Id}"),
				Matter = { Id = MatterId },
				Participant = { Type = MigrationDbContextTables.UserPacket, Id = GetUserIdByUserName(Input.UserName, UserCache_ByUsername) },
				Created = { At = Input.Created_At },
				Deleted = { At = Input.Deleted_At },
			},
		}.CreateIfValid();
	}
}
