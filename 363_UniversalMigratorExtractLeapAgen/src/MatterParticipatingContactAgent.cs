/*
 * Turns each matter detail entry that names a card into one participation packet linking the
 * matter to a contact, with the entry's name as the participant role. Entries come from the
 * injected matter detail cache rather than from an API call.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Leap;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Leap.Agents;

internal class MatterParticipatingContactAgent : Agent<MatterDetailEntryJson, Include_MatterParticipatingContact>
{
	public required MatterDetailCache MatterDetail
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterDetailEntryJson Input, QueryExtractorInputContext InputContext)
	{
		// The id joins matter id, card id and role, so one contact holding two roles on the same
		// matter gives two distinct packets.
		var ret = new Frame<MatterParticipatingEntityPacket>
		{
			Original =
			{
				Id = Frame.AggregateId(Input.__MatterId, Input.CardId, Input.__Name),
				Matter =
				{
					Id = Input.__MatterId
				},
				Participant =
				{
					Type = MigrationDbContextTables.ContactPacket,
					Id = Input.CardId,
					Role = Input.__Name
				}
			}
		}.Create();

		yield return ret;
	}

	protected override IAsyncEnumerable<MatterDetailEntryJson> GetItemsAsync(CancellationToken Token)
	{
		// Entries with a blank card id are skipped, since they name no contact to link.
		return (from x in MatterDetail.MatterDetails.Values
			from y in x.DetailEntries
			where y.CardId.IsNotBlank()
			select y).ToAsyncEnumerable();
	}
}
