/*
 * Turns each stage record from the JSON cache, which GetItemsAsync returns as the item source,
 * into one matter-stage packet. The packet's id is the stage id as text and its subject is the
 * stage name.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Keap.Agents;
using UniversalMigrator.Connectivity.Keap;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Keap.Agents;

internal class MatterStageAgent : Agent<StageJson, Include_MatterStage>
{
	public required JsonCache<StageJson> Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(StageJson Input, QueryExtractorInputContext InputContext)
	{
		string stage_id = $"{Input.Stage_Id}";

		// A missing stage name becomes an empty subject, and the whole input record is kept,
		// serialized, as the source content.
		Frame<MatterStagePacket> packet = new Frame<MatterStagePacket>()
		{
			Original =
			{
				Id = stage_id,
				Subject = Input.Stage_Name ?? "",
			},
			Source = { Content = Serialize(Input) },
		}.Create();

		yield return packet;
	}

	protected override IAsyncEnumerable<StageJson> GetItemsAsync(CancellationToken Token) => Cache;
}
