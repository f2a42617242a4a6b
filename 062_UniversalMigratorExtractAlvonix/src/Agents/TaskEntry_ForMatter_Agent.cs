/*
 * Converts each legacy task row tied to a matter into up to two packets: the task itself, and a
 * link from that task to its matter. One id, built once per row, is shared by both packets. Each
 * packet depends only on its own include switch and is yielded in order, task then link. Rows
 * produce no output when both switches are off.
 */
namespace UniversalMigrator.Extract.Alvonix.Agents;

using System.Buffers;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using ShortFx;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Alvonix;
using UniversalMigrator.Storage;
using Tables = UniversalMigrator.Storage.MigrationDbContextTables;
using Legacy = UniversalMigrator.Extract.Alvonix.Legacy;
using UniversalMigrator.Agents;

using PolymorphicIds = UniversalMigrator.Storage.PolymorphicIds;

internal class TaskEntry_ForMatter_Agent : Agent<Legacy.TaskEntry_ForMatter, Include_Any>
{
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }
	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.TaskEntry_ForMatter Input, QueryExtractorInputContext InputContext)
	{
		// The prefix here is not the one the contact agent uses. A matter task and a contact task
		// with the same legacy Id thus reach AggregateId with different inputs.
		var tmpTaskId = Frame.AggregateId(new[] { "fcf", $"{Input.Id}" });

		/* Task Entries */

		if (Include_TaskEntry.IsEnabled(false))
		{
				Frame<TaskEntryPacket> Output4 = new ()
				{
					Original =
					{
						Id = tmpTaskId,
						Description = TextMember.FromHtml(Input.DescriptionHtml),
						Completed = { At = Input.Completed_At, },
						Due = { At = Input.Due_At, },
						Created = { At = Input.Created_At, },
					},
				};

				yield return Output4.Create();
		}

		/* Relate them as related over to matters */

		if (Include_TaskEntryRelatedMatter.IsEnabled(false))
		{
				string actorId = $"{Input.MatterId}";
				string actorTableName = Tables.MatterPacket;

				Frame<TaskEntryRelatedEntityPacket> Output5 = new ()
				{
					Original =
					{
						Id = tmpTaskId,
						TaskEntry = { Id = tmpTaskId, },
						RelatedTo = PolymorphicIds.From(actorId, actorTableName),
					},
				};

				yield return Output5.Create();
		}	
	}
}
