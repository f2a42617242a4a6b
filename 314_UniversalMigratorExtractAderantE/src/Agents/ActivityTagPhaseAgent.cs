/*
 * Emits activity-tag packets for legacy phase records, drawn from the phase cache keyed by
 * reference code. Each record becomes a creation frame whose category is the phase prefix. Nothing
 * is yielded while the activity-tag include is disabled.
 */
namespace UniversalMigrator.Extract.AderantExpert.Agents;

using Legacy = UniversalMigrator.Extract.AderantExpert.Legacy;

internal class ActivityTagPhaseAgent : Agent<Legacy.ActivityTagPhase, Include_Any>
{
    public required Include_ActivityTag Include_ActivityTag { protected get; init; }
    public required ActivityTagPhaseCache_ByReferenceCode Cache { protected get; init; }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.ActivityTagPhase Input, QueryExtractorInputContext InputContext)
    {
        var id = GetActivityTagPhaseId(Input.ReferenceCode);
        // The id is computed before this check. When the include is off, the method ends without
        // yielding, so the item produces no output.
        if (Include_ActivityTag.IsEnabled())
        {
            var add = new Frame<ActivityTagPacket>
            {
                Original =
                {
                    Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive,
                    Id = id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    ActivityTagCategory = { Id = GetActivityTagPhaseId_Prefix },
                    Updated = { At = Input.Updated_At },
                }
            };

            yield return add.Create();
        }
    }

    /// <summary>
    /// Groups keyed by a blank value are skipped, and the first record per group wins. Two phases
    /// sharing a non-blank key produce one packet.
    /// </summary>
    protected override IAsyncEnumerable<Legacy.ActivityTagPhase> GetItemsAsync(CancellationToken Token)
        => Cache.ByIds
            .Where(x => x.Key.IsNotBlank())
            .Select(x => x.First())
            .ToAsyncEnumerable();
}
