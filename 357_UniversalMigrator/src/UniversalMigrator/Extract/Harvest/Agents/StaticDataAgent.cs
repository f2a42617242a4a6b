/*
 * Emits a single default rate class packet, but only when the rate-class include is enabled.
 * GetItemsAsync builds finished packets, so ConvertItemAsync passes each item through unchanged.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Harvest;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Harvest.Agents;

internal class StaticDataAgent : Agent<object, Include_Any>
{
    public required Include_RateClass Include_RateClass { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
    {
        yield return Input;
    }

    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        if (Include_RateClass.IsEnabled())
            yield return new RateClassPacket()
            {
                Id = RateClassPackets.DefaultId(),
                Subject = RateClassPackets.DefaultSubject(),
            }.Create();
    }
}
