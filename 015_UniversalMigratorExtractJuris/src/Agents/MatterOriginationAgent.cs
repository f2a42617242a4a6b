using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Juris.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Juris.Agents;

using Pks = MigrationDbContextTables;

/// <summary>
/// Each originating timekeeper of a matter takes part in it as an originating attorney, with their
/// share; a matter may have several, so the id joins the matter, the role and the user.
/// </summary>
internal class MatterOriginationAgent : Agent<MatterOrigination, Include_MatterParticipatingUser>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterOrigination Input, QueryExtractorInputContext InputContext)
	{
		var MatterId = $"{Input.MatterId}";
		var Role = CustomFieldDefinitionPacketNames.OriginatingAttorney;

		yield return new Frame<MatterParticipatingEntityPacket>
		{
			Original =
			{
				Id = Frame.AggregateId(MatterId, Role, $"{Input.UserId}"),
				Matter = { Id = MatterId },
				Participant =
				{
					Type = Pks.UserPacket,
					Id = $"{Input.UserId}",
					Role = Role,
				},
				Percentage = Input.Percentage,
			},
		}.CreateIfValid();
	}
}
