/*
 * Maps each legacy matter stage to one matter stage packet, copying its display order, reference
 * code and description; nothing is emitted when the matter-stage include option is off.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dalriro.Agents;

class MatterStageAgent
	: Agent<MatterStage, Include_Any>
{
	public required Include_MatterStage Include_MatterStage { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		MatterStage Input, QueryExtractorInputContext InputContext)
	{
		var outputId = GetMatterStageId(Input.Id);
		// Inactive stages are not skipped: they still produce a packet, only with Deleted status.
		var itemStatus = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted;

		if (Include_MatterStage.IsEnabled())
		{
			var outputItem = new Frame<MatterStagePacket>
			{
				Original =
				{
					Status = itemStatus,
					Id = outputId,
					DisplayOrder = Input.DisplayOrder,
					ReferenceCode = Input.ReferenceCode,
					Description = Input.Description,
				},
			};

			// Create is yielded with no null check, so each enabled stage yields one frame.
			yield return outputItem.Create();
		}
	}
}
