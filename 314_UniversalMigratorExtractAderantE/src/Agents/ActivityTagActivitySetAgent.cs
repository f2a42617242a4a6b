/*
 * Emits an ActivityTagPacket frame for each legacy activity tag activity set, but only while the
 * Include_ActivityTag flag is on. The sets come from a cache keyed by reference code, not a query.
 * GetItemsAsync passes one set per non-blank key to ConvertItemAsync, which builds the packet the
 * same way as for single activities but uses the set id and set prefix.
 */
#nullable enable

#pragma warning disable

using System;
using System.Linq;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Threading;
using Microsoft.EntityFrameworkCore;

using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ActivityTagActivitySetAgent : Agent<Legacy.ActivityTagActivitySet, Include_Any>
{
    public required Include_ActivityTag Include_ActivityTag { protected get; init; }
    public required ActivityTagActivityCache_ByReferenceCode Cache { protected get; init; }

    protected override async IAsyncEnumerable<Object> ConvertItemAsync(Legacy.ActivityTagActivitySet Input, QueryExtractorInputContext InputContext)
    {
        var OriginFrameId = GetActivityTagActivitySetId(Input.ReferenceCode);

        if (FlagOptions.IsEnabled(Include_ActivityTag, Default: false))
        {
            Frame<ActivityTagPacket> Add = new();
            Add.Original.Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Passive;
            Add.Original.Id = OriginFrameId;
            Add.Original.ReferenceCode = Input.ReferenceCode;
            Add.Original.Subject = Input.Subject;
            // The set prefix puts set packets in a separate category from single activity packets.
            Add.Original.ActivityTagCategory.Id = GetActivityTagActivitySetId_Prefix;
            Add.Original.Updated.At = Input.Updated_At;
            yield return Add.Create();
        }
    }

    protected override IAsyncEnumerable<Legacy.ActivityTagActivitySet> GetItemsAsync(CancellationToken Token)
    {
        // Groups with a blank key are dropped, and only the first set of each key is kept, so two
        // sets sharing a reference code produce one packet.
        return Cache.ByIds.Where(x => x.Key.IsNotBlank()).Select(x => x.First()).ToAsyncEnumerable();
    }
}
