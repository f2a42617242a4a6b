/*
 * Turns cached user rate records into rate-class participation packets. GetItemsAsync streams the
 * cache's values, and ConvertItemAsync yields one frame for each entry in a record's Rates, but
 * only while the participating-user include is enabled.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Elite.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Elite.Agents;

internal class RateClassAgent : Agent<UserRate, Include_Any>
{
    public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }
    public required UserRateCache Cache { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserRate Input,
        QueryExtractorInputContext InputContext)
    {
        // When the participating-user include is disabled, the record yields no frames at all.
        if (Include_RateClassParticipatingUser.IsEnabled())
            foreach (var (id, cost) in Input.Rates)
            {
                var k = $"{id}";

                yield return new Frame<RateClassParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(k, Input.UserId, $"{Input.Effective_From}"),
                        Effective_From = Input.Effective_From, HourlyRate = cost, RateClass = { Id = k },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = Input.UserId
                        }
                    }
                }.Create();
            }
    }

    protected override IAsyncEnumerable<UserRate> GetItemsAsync(CancellationToken Token) =>
        Cache.Values.ToAsyncEnumerable();
}
