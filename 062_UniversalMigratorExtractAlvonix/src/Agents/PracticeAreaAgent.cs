/*
 * Converts each legacy practice area row into exactly one practice area packet. It copies the
 * subject and turns the Id into text. The agent has no include switches of its own, so every input
 * row yields the same single packet.
 */
namespace UniversalMigrator.Extract.Alvonix.Agents;

using System.Buffers;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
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

internal class PracticeAreaAgent : Agent<Legacy.PracticeArea, UniversalMigrator.Agents.Include_PracticeArea>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.PracticeArea Input, QueryExtractorInputContext InputContext)
	{
		{
			Frame<UniversalMigrator.Storage.PracticeAreaPacket> Output1 = new()
			{
				Original =
				{
					Id = $"{Input.Id}",
					Subject = Input.Subject,
				},
			};

			yield return Output1.Create();
		}
	}
}
