/*
 * Reads activity tags from a cache and, when the activity-tag include flag is on, turns each one
 * into an ActivityTagPacket frame. With the flag off, items are still read but nothing is yielded.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3Billing.Caching;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.Tabs3Billing.Agents;

class ActivityTagAgent : Agent<ActivityTag, Include_Any>
{
    public required Include_ActivityTag Include_ActivityTag { protected get; init; }

    public required ActivityTagCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<Object> ConvertItemAsync(ActivityTag Input, QueryExtractorInputContext InputContext)
    {
        // Interpolation turns Input.Id into its string form, so an Id of 42 becomes "42".
        String Id = $"{Input.Id}";

        if (FlagOptions.IsEnabled(Include_ActivityTag))
        {
            var ActivityTag = new Frame<ActivityTagPacket>()
            {
                Original =
                {
                    Id = Id,

                    ReferenceCode = Input.ReferenceCode,

                    Subject = Input.Subject,
                },
            }
            .Create();


            yield return ActivityTag;
        }
    }

    /// <summary>
    /// Items are enumerated directly from the injected ActivityTagCache.
    /// </summary>
    protected override IAsyncEnumerable<ActivityTag> GetItemsAsync(CancellationToken Token) => this.Cache;
}
