/*
 * Maps each cached matter participating contact record to a participation packet. The contact is
 * the participant, its relationship name is the role, and the serialized record is kept as source
 * content. ConvertItemAsync yields exactly one packet per record.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

#pragma warning disable CS1591 // Documentation

// Particpating Contacts of a Matter
// https://developers.practicepanther.com/v1/matterparticipatingcontact/
internal class MatterParticipatingContactAgent : Agent<MatterParticipatingContactListJson, Include_MatterParticipatingContact>
{
	public required MatterParticipatingContactListApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContactListJson Input, QueryExtractorInputContext InputContext)
	{
		var Output = new Frame<MatterParticipatingEntityPacket>
		{
			Original =
			{
				Id = Input.Guid,
				Matter = { Id = Input.ProjectGuid },
				Participant =
				{
					Type = MigrationDbContextTables.ContactPacket,
					Id = Input.ContactGuid,
					Role = Input.RelationshipName,
				}
			},
			Source = { Content = Serialize(Input) }
		}.Create();

		yield return Output;
	}

	protected override IAsyncEnumerable<MatterParticipatingContactListJson> GetItemsAsync(CancellationToken Token)
	{
		// The cache itself is the async item sequence, so nothing is filtered and every record is
		// converted.
		return Cache;
	}
}
