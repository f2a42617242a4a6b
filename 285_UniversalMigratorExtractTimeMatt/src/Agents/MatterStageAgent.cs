/*
 * Converts each legacy matter stage record into a matter stage packet that carries the stage's id
 * and subject. The packet is emitted only when the matter stage include switch is enabled, and
 * otherwise the item yields nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters.Agents;

using LegacyT = Legacy.MatterStage;
using MigrationT = Include_Any;

internal class MatterStageAgent : Agent<LegacyT, MigrationT>
{
	public required Include_MatterStage Include_MatterStage { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(LegacyT Input, QueryExtractorInputContext InputContext)
	{
		var Stage = Input.Id;
		if	(Include_MatterStage.IsEnabled(false))
		{
			yield return	new Frame<MatterStagePacket>()
							{
								Original =
								{
									Id      = Stage,
									Subject = Input.Subject,
								}
							}.Create();
		}
	}
}
