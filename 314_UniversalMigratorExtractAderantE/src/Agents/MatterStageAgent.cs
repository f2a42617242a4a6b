/*
 * Turns each matter stage from its cache into one matter stage packet, using the stage id as both
 * packet id and reference code. Nothing is yielded when the include flag is off.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Storage;

using Thing = UniversalMigrator.Extract.AderantExpert.Legacy.MatterStage;
using Thing_Packet = UniversalMigrator.Storage.MatterStagePacket;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class MatterStageAgent
	: Agent<Thing, Include_Any>
{
	public required Include_MatterStage Include_MatterStage { protected get; init; }

	public required MatterStageCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Thing Input, QueryExtractorInputContext InputContext)
	{
		// A stage with a null id throws, and because this check comes before the include flag, it
		// fails even when stages are excluded.
		var Id = Input.Id ?? throw new InvalidOperationException($"{nameof(Thing)} has no {nameof(Thing.Id)}");

		if (Include_MatterStage)
		{
			yield return new Frame<Thing_Packet>()
			{
				Original =
				{
					Id = Id,
					ReferenceCode = Id,
					Subject = Input.Subject,
					Description = Input.Description,
				},
			}.CreateIfValid();
		}
	}

	protected override IAsyncEnumerable<Thing> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
