/*
 * Maps one legacy practice area row to a practice area packet, yielding one packet per input row.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.EvlaVel.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.EvlaVel.Agents;

class PracticeAreaAgent : Agent<PracticeArea, Include_PracticeArea>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeArea Input, QueryExtractorInputContext InputContext)
	{
		// Rows without an Id are not skipped but get a freshly generated local identifier.
		var id = Input.Id ?? MigratorStatics.NewLocalIdentifier().ToString();

		yield return
			new Frame<PracticeAreaPacket>
			{
				Original =
				{
					Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted,
					Id = id,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
				}
			}
			.Create();
	}
}
