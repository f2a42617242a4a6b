/*
 * Converts one legacy task category row into a TaskEntryCategoryPacket when its Include flag is
 * enabled. The id comes from GetTaskEntryCategoryId, the helper TaskEntryAgent also uses to link
 * tasks to their category.
 */
namespace UniversalMigrator.Extract.Dalriro.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

internal class TaskEntryCategoryAgent : Agent<TaskEntryCategory, Include_Any>
{
	public required Include_TaskEntryCategory Include_TaskEntryCategory { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskEntryCategory Input, QueryExtractorInputContext InputContext)
	{
		// Computed before the flag check from the category's own Id.
		var TemporaryTaskEntryId = GetTaskEntryCategoryId(Input.Id);

		if (FlagOptions.IsEnabled(this.Include_TaskEntryCategory))
		{
			// Inactive categories are still emitted, but marked Deleted rather than dropped.
			var TaskEntryCategoryPacketStatus = Input.IsActive
				? PacketStatus.Available
				: PacketStatus.Deleted;

			var Agent_TaskEntryCategory = new Frame<TaskEntryCategoryPacket>
			{
				Original =
				{
					Status = TaskEntryCategoryPacketStatus,
					Id = TemporaryTaskEntryId,
					ReferenceCode = Input.ReferenceCode,
					Description = Input.Description,
				},
			}.Create();

			yield return Agent_TaskEntryCategory;
		}
	}
}
