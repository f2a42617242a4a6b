/*
 * Maps each legacy practice area to one practice-area packet that carries its id, reference code
 * and subject, and yields nothing when the practice-area include switch is off.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Omega.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Omega.Agents;

internal class PracticeAreaAgent
    : Agent<PracticeArea, Include_Any>
{
    public required Include_PracticeArea Include_PracticeArea { protected get; init; }
    
    protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeArea Input, QueryExtractorInputContext InputContext)
    {
        // A null legacy id is replaced by a newly generated one, so such rows get a different id
        // on each call.
        var packetId = Input.Id ?? NewId.NextString();

        if (Include_PracticeArea.IsEnabled(false))
        {
            var item = new Frame<PracticeAreaPacket>()
            {
                Original =
                {
                    Id = packetId,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject
                },
            };

            yield return item.Create()!;
        }
    }
}
