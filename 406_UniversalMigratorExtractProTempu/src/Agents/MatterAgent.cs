/*
 * Maps each legacy matter one to one into a matter frame. The frame's id is composed from the
 * client contact and the practice area, and the dates, display number and description are copied
 * across unchanged.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProTempus.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProTempus.Agents;

internal class MatterAgent : Agent<Matter, Include_Matter>
{
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
    {
        yield return new Frame<MatterPacket>()
        {
            Original =
            {
                Id = MatterId(Input.ContactId, Input.PracticeAreaId),
                ReferenceCode = Input.DisplayNumber,
                Description = Input.Description1,
                Date_Closed = Input.Closed_At,
                Date_Opened = Input.Created_At,
                ClientContact =
                {
                    Id = Input.ContactId
                },
            }
        }.Create();
    }
}
