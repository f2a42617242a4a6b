/*
 * Maps one legacy activity category row to a time activity template packet, one packet per row.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.EvlaVel.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.EvlaVel.Agents;

class TimeActivityTemplateAgent : Agent<ActivityCategory, Include_TimeActivityTemplate>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityCategory Input, QueryExtractorInputContext InputContext)
	{
		// A row lacking an Id still gets a packet, keyed by a newly generated local identifier.
		var id = Input.Id ?? MigratorStatics.NewLocalIdentifier().ToString();

		yield return
			new Frame<TimeActivityTemplatePacket>
			{
				Original =
				{
					Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted,
					Id = id,
					ReferenceCode = Input.DisplayNumber,
					Subject = Input.Subject,
				}
			}
			.Create();
	}
}
