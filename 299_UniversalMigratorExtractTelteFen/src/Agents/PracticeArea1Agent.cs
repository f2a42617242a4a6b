/*
 * Maps each legacy practice area to one practice area packet when the practice area include option
 * is enabled. The packet keeps the reference code and subject under an id derived from the legacy
 * id.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents
{
    internal class PracticeArea1Agent
        : Agent<
            Legacy.PracticeArea1, Include_Any
        >
    {
		public required Include_PracticeArea Include_PracticeArea { protected get; init; }

		protected async override IAsyncEnumerable<object> ConvertItemAsync(PracticeArea1 Input, QueryExtractorInputContext InputContext)
        {   
            string Id = GetPracticeArea1Id(Input.Id);
            if (Include_PracticeArea.IsEnabled())
            {
            	// A blank record is still emitted, but its status is Deleted instead of Active.
            	yield return new Frame<PracticeAreaPacket>()
            	{
            		Original =
            		{
            			Status = (!Input.IsBlank()) ? PacketStatus.Active : PacketStatus.Deleted,
            			Id = Id,

            			ReferenceCode = Input.ReferenceCode,
            			Subject = Input.Subject,
            		}
            	}.WithMeta(Input, TargetTimeZone)
            		.Create();
            }
        }
    }
}
