/*
 * Turns each matter item from the matter cache into one matter packet while the matter include
 * switch is on. The source status and deleted flag are combined into a single packet status. The
 * client contact comes from a separate matter-client cache, read by matter id through its ById
 * lookup.
 */
using UniversalMigrator.Agents;
using CYNOVIA.FenviRex;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenviRex.Agents;

internal class MatterAgent : Agent<MatterJson, Include_Any>
{
	public required Include_Matter Include_Matter { protected get; init; }
	public required MatterApiCache Cache { protected get; init; }
	public required MatterClientApiCache MatterClients { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterJson Input, QueryExtractorInputContext InputContext)
	{
		var IdValue = $"{Input.Id}";

		if (Include_Matter.IsEnabled())
		{
			// Any status other than active or closed maps to active, the storage's default status.
			var Status = Input.Status switch
			{
				MatterStatus.Active => PacketStatus.Active,
				MatterStatus.Closed => PacketStatus.Closed,
				_ => PacketStatus.Active
			};

			// The deleted flag overrides the mapped status, so a closed matter that is also
			// deleted ends up as Deleted.
			if (Input.IsDeleted)
				Status = PacketStatus.Deleted;

			// If the matter has no entry in the client cache, or the entry has no links,
			// ClientParticipant is null and the client contact id becomes an empty string.
			var ClientParticipants = MatterClients.ById.TryGetValue(Input.Id)?.Links;
			var ClientParticipant = ClientParticipants?.Participant;

			// This frame is finished with Create rather than CreateIfValid. The stage and practice
			// area ids fall back to empty strings when the matter's links are missing.
			yield return new Frame<MatterPacket>
			{
				Original =
				{
					Status = Status,
					Id = IdValue,
					ReferenceCode = Input.Reference ?? string.Empty,
					Subject = Input.Name ?? string.Empty,
					ClientContact = { Id = $"{ClientParticipant}" },
					MatterStage = { Id = Input.Links?.Step ?? string.Empty },
					PracticeArea = { Id = $"{Input.Links?.ActionType}" },
					Created = { At = Input.CreatedTimestamp },
					Updated = { At = Input.ModifiedTimestamp }
				},
				Source = { Content = Serialize(Input) }
			}.Create();
		}
	}
	protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
