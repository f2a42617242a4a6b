/*
 * Maps each legacy matter stage to a single MatterStagePacket frame, adding metadata from the
 * input and the target time zone, but only when the stage switch is enabled.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents;

internal class MatterStageAgent : Agent<MatterStage, Include_Any>
{
	public required Include_MatterStage Include_MatterStage { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(MatterStage Input, QueryExtractorInputContext InputContext)
	{
		// The id is derived before the switch check, so GetMatterStageId runs even when nothing is
		// emitted.
		var id = GetMatterStageId(Input.Id);

		if (Include_MatterStage.IsEnabled())
			yield return new Frame<MatterStagePacket>
			{
				Original =
				{
					Id = id, 
					ReferenceCode = Input.ReferenceCode, 
					Description = Input.Description
				}
			}.WithMeta(Input, TargetTimeZone).Create();
	}
}
