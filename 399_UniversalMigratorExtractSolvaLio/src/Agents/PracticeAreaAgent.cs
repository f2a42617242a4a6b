/*
 * Turns each source practice area into at most one PracticeAreaPacket frame, copying its id,
 * subject and creation time, and yields nothing when the practice area include option is off.
 */
namespace UniversalMigrator.Extract.SolvaLio.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.SolvaLio.Legacy;
using UniversalMigrator.Extract.SolvaLio.Workload;
using UniversalMigrator.Printers.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Json;

using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

internal class PracticeAreaAgent : Agent<PracticeArea, Include_Any>
{
    required public Include_PracticeArea Include_PracticeArea { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeArea Input, QueryExtractorInputContext InputContext)
    {
        // When disabled, the iterator ends without yielding, so that item produces no output.
        if (Include_PracticeArea.IsEnabled())
        {
            // The nested initializers fill the Original and Created objects the frame already
            // holds instead of replacing them.
            yield return new Frame<PracticeAreaPacket>()
            {
                Original =
                {
                    Id = Input.Id,
                    Subject = Input.Subject,
                    Created = { At = Input.Created_At }
                }
            }.Create();
        }
    }

}
