/*
 * Turns cached projects into rate class data: projects are grouped by hourly rate, and each
 * positive rate becomes one item. For that item it emits a rate class packet, then one
 * participating-entity packet per cached user, then one assignment packet per project in the
 * group. Each kind is emitted only if its own include switch is enabled. Every packet from one
 * item refers back to the same rate class id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Harvest;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.Harvest.Agents;

namespace UniversalMigrator.Extract.Harvest.Agents;

internal class FlatRateClassAgent : Agent<IGrouping<decimal, ProjectJson>, Include_Any>
{
    public required Include_RateClass Include_RateClass { protected get; init; }
    public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }
    public required Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { protected get; init; }
    public required JsonCache<ProjectJson> Cache { protected get; init; }
    public required JsonCache<UserJson> Users { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(IGrouping<decimal, ProjectJson> Input, QueryExtractorInputContext InputContext)
    {
        decimal Rate = Input.Key;
        // The id comes from the rate alone, so every packet built below links to the same rate
        // class for this group.
        string RateClassId = RateClassPackets.HourlyId(Rate);

        if (Include_RateClass.IsEnabled())
            yield return new RateClassPacket()
            {
                Id = RateClassId,
                Subject = RateClassPackets.HourlySubject(Rate),
            }.Create();

        if (Include_RateClassParticipatingUser.IsEnabled())
            foreach (UserJson User in Users.SafeValues)
            {
                string UserId = $"{User.Id}";
                yield return new RateClassParticipatingEntityPacket()
                {
                    Id = Frame.AggregateId(RateClassId, UserId),
                    HourlyRate = Rate,
                    RateClass = { Id = RateClassId },
                    Participant = { Type = MigrationDbContextTables.UserPacket, Id = UserId },
                }.Create();
            }

        if (Include_RateClassAssignedToMatter.IsEnabled())
            foreach (ProjectJson Project in Input)
            {
                string MatterId = $"{Project.Id}";

                yield return new RateClassAssignedToEntityPacket()
                {
                    Id = MatterId,
                    RateClass = { Id = RateClassId },
                    AssignedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                }.Create();
            }
    }

    /// <summary>
    /// A null rate becomes 0, and the filter drops it along with any negative rate, so those
    /// projects get no rate class.
    /// </summary>
    protected override IAsyncEnumerable<IGrouping<decimal, ProjectJson>> GetItemsAsync(CancellationToken Token)
        => Cache.SafeValues
            .GroupBy(x => x.Hourly_Rate.GetValueOrDefault())
            .Where(x => x.Key > 0M)
            .ToAsyncEnumerable();
}
