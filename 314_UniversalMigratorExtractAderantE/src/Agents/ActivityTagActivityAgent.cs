/*
 * Turns each legacy activity tag activity row into an ActivityTagPacket frame, but only when the
 * Include_ActivityTag flag is on; otherwise ConvertItemAsync yields nothing for the row.
 */
#nullable enable

#pragma warning disable

using System;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;

using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ActivityTagActivityAgent : Agent<Legacy.ActivityTagActivity, Include_Any>
{
    public required Include_ActivityTag Include_ActivityTag { protected get; init; }

    protected override async IAsyncEnumerable<Object> ConvertItemAsync(Legacy.ActivityTagActivity Input, QueryExtractorInputContext InputContext)
    {
        var OriginFrameId = GetActivityTagActivityId(Input.ReferenceCode);

        // With Default set to false, an unset flag counts as off and no packet is emitted.
        if (FlagOptions.IsEnabled(Include_ActivityTag, Default: false))
        {
            Frame<ActivityTagPacket> Add = new();
            // Inactive rows are still emitted, marked Passive rather than dropped.
            Add.Original.Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Passive;
            Add.Original.Id = OriginFrameId;
            Add.Original.ReferenceCode = Input.ReferenceCode;
            Add.Original.Subject = Input.Subject;
            // Every packet from this agent shares the one category id given by the activity
            // prefix.
            Add.Original.ActivityTagCategory.Id = GetActivityTagActivityId_Prefix;
            Add.Original.Updated.At = Input.Updated_At;
            yield return Add.Create();
        }
    }
}
