/*
 * Maps each critical task category record to one task entry category packet, produced only while
 * its include switch is enabled. IsActive chooses Active or Archived status, and Description
 * becomes the Subject.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using System.Extensions;

namespace UniversalMigrator.Extract.TelteFen.Agents;

internal class TaskEntryCriticalCategoryAgent : Agent<TaskEntryCriticalCategory, Include_Any>
{
	public required Include_TaskEntryCategory Include_TaskEntryCategory { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryCriticalCategory Input, QueryExtractorInputContext InputContext)
    {
		{
			// This id comes from the same helper TaskEntryCriticalAgent uses for its category
			// references, which lets participants point at this packet.
			var TaskEntryCriticalCategoryPacketName = GetTaskEntryCategoryCriticalId(Input.Id);

			if (Include_TaskEntryCategory.IsEnabled())
				yield return new Frame<TaskEntryCategoryPacket>()
				{
					Original =
					{
						Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived,
						Id = TaskEntryCriticalCategoryPacketName,
						DisplayOrder = Input.DislplayOrder,
						ReferenceCode = Input.ReferenceCode,
						Subject = Input.Description,
					}
				}.WithMeta(Input, TargetTimeZone).Create();
		}
	}
}
