/*
 * Turns each legacy process entry step into a task entry category packet nested under its process
 * entry, yielded only when the task-entry-category flag is enabled.
 */
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Prevail.Agents;

internal class ProcessEntryStepAgent : Agent<Legacy.ProcessEntryStep, UniversalMigrator.Agents.Include_Any>
{
	public required UniversalMigrator.Agents.Include_TaskEntryCategory Include_TaskEntryCategory
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.ProcessEntryStep Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
	{
		string	Entry_Id = GetProcessEntryStepId(Input.Id);

		if(UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_TaskEntryCategory) == true)
		{
			// The parent Id uses GetProcessEntryId, the same derivation the process entry agent
			// applies to its own packet Id, so the link matches; no Status is set here.
			Storage.Frame<Storage.TaskEntryCategoryPacket> Entry = new()
			{
				Original =
				{
					Id = Entry_Id,
					Subject = Input.Subject,
					ParentTaskEntryCategory = { Id = GetProcessEntryId(Input.ProcessEntryId) }
				}
			};
			
			yield return Entry.WithMeta(Input).Create();
		}
	}
}
