/*
 * Converts each legacy task row tied to a contact into up to two packets: the task itself, and a
 * link from that task to its contact. Both packets share one id built once per row. Each packet is
 * emitted only when its own include switch is on, with the task first. When both switches are off,
 * the row yields nothing.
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

internal class TaskEntry_ForContact_Agent : Agent<Legacy.TaskEntry_ForContact, Include_Any>
{
	public required Include_TaskEntry Include_TaskEntry { protected get; init; }
	public required Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.TaskEntry_ForContact Input, QueryExtractorInputContext InputContext)
	{
		// This prefix differs from the one the matter agent passes. Contact and matter tasks with
		// the same legacy Id therefore give AggregateId different inputs.
		var tmpTaskId = Frame.AggregateId(new[] { "cfc", $"{Input.Id}" });

		/* Task Entries */

		if (Include_TaskEntry.IsEnabled(false))
		{
				Frame<TaskEntryPacket> Output2 = new ()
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

				yield return Output2.Create();
		}

		/* Relate them as related over to contacts */

		if (Include_TaskEntryRelatedContact.IsEnabled(false))
		{
				// The contact is named by its Id as text plus the contact table name.
				// PolymorphicIds.From combines the two into the related reference.
				string actorId = $"{Input.ContactId}";
				string actorTableName = Tables.ContactPacket;

				Frame<TaskEntryRelatedEntityPacket> Output3 = new ()
				{
					Original =
					{
						Id = tmpTaskId,
						TaskEntry = { Id = tmpTaskId, },
						RelatedTo = PolymorphicIds.From(actorId, actorTableName),
					},
				};

				yield return Output3.Create();
		}	
	}
}
