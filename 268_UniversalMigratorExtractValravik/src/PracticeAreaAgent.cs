/*
 * Turns each case-type list record from the injected cache into one practice-area packet, but only
 * while the practice-area include option is enabled. GetItemsAsync returns the cache as the record
 * stream.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Valravik.Caching;
using UniversalMigrator.Connectivity.Valravik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Valravik.Agents;

internal class PracticeAreaAgent : Agent<CaseTypeListJson, Include_Any>
{
    public required Include_PracticeArea Include_PracticeArea { protected get; init; }

    public required CaseTypeListApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CaseTypeListJson Input,
        QueryExtractorInputContext InputContext)
    {
        string packetId = Input.Id ?? "";
        if (Include_PracticeArea.IsEnabled())
        {
            // An active record maps to Active and any other record to Archived. Header and
            // description pass through Coalesce before they are stored as Subject and Description.
            Frame<PracticeAreaPacket> frame = new()
            {
                Original =
                {
                    Status = Input.Active ? PacketStatus.Active : PacketStatus.Archived,
                    Id = packetId,
                    Subject = Input.Header.Coalesce(),
                    Description = Input.Description.Coalesce()
                },
                Source = { Content = Serialize(Input) }
            };
            // This uses Create, whereas the link packets in the other agents go through
            // CreateIfValid.
            yield return frame.Create()!;
        }
    }

    protected override IAsyncEnumerable<CaseTypeListJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
