/*
 * Turns each legacy process entry into at most one task entry category packet, yielded only when
 * the task-entry-category flag is enabled; otherwise the item produces nothing.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Prevail.Agents;

internal class ProcessEntryAgent : Agent<Legacy.ProcessEntry, UniversalMigrator.Agents.Include_Any>
{
	public required UniversalMigrator.Agents.Include_TaskEntryCategory Include_TaskEntryCategory
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.ProcessEntry Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
	{
		string	Entry_Id = GetProcessEntryId(Input.Id);

		if(UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_TaskEntryCategory) == true)
		{
			// Status is Active only when IsActive is exactly true, else Inactive; the Id from
			// GetProcessEntryId is what step packets reference as their parent.
			Storage.Frame<Storage.TaskEntryCategoryPacket> Entry = new()
			{
				Original =
				{
					Status = Input.IsActive == true ? Storage.PacketStatus.Active : Storage.PacketStatus.Inactive,

					Id = Entry_Id,
					Subject = Input.Subject
				}
			};

			yield return Entry.WithMeta(Input).Create();
		}
	}
}
