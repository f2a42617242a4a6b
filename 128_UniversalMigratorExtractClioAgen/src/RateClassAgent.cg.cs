/*
 * Turns a matter's custom rate into rate class packets. A matter with no custom rate yields
 * nothing. A matter whose rate list is empty is only assigned to the default rate class. Otherwise
 * a rate class keyed by the matter id is emitted, assigned to the matter and given one participant
 * per user, each output gated by its own switch.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

partial class RateClassAgent
{
    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterJson Input, QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
    {
        // The rate class id reuses the matter id, so each matter with custom rates owns one rate
        // class.
        var aggregateId = Frame.AggregateId(EntityIds.RateClass, $"{Input.Id}");

        if (Input.Custom_Rate is not { } customRate)
            yield break;

        // A null or empty Rates list gives no per-user rates, so the matter is pointed at the
        // default rate class instead.
        if (customRate.Rates is not { IsDefaultOrEmpty: false })
        {
            if (!Include_RateClassAssignedToMatter.IsEnabled())
                yield break;

            yield return new RateClassAssignedToEntityPacket
            {
                Id = aggregateId,

                RateClass =
                {
                    Id = RateClassPackets.DefaultId(),
                },
                AssignedTo = PolymorphicIds.From($"{Input.Id}", MigrationDbContextTables.MatterPacket),
            }
            .Create();

            yield break;
        }

        // Pairs are gathered in order of precedence: entries from the matter's rate list first,
        // then each user's own rate as a fallback.
        List<(long UserId, decimal Rate)> rows = [];

        foreach (var item in customRate.Rates.EmptyIfNull())
        {
            if (item.User is { } userRef)
            {
                rows.Add((userRef.Id, item.Rate));
                continue;
            }

            // A group entry gives its rate to each member, and a group missing from the group
            // cache contributes nothing.
            if (item.Group is { } groupRef && Groups.ById.TryGetValue(groupRef.Id, out var group))
	            foreach (var user in group.Users.EmptyIfNull())
		            rows.Add((user.Id, item.Rate));
        }

        foreach (var user in Users.Values)
	        rows.Add((user.Id, user.Rate));

        // The first pair seen for a user wins, so a matter-level rate overrides that user's own
        // rate. For example, rows (5, 200) and (5, 150) keep 200.
        Dictionary<long, decimal> distinctRows = [];
        foreach (var (userId, rate) in rows)
	        if (!distinctRows.ContainsKey(userId)) distinctRows[userId] = rate;

        if (Include_RateClass.IsEnabled())
            yield return new Frame<RateClassPacket>
            {
                Original = {
                Id = aggregateId,
                Subject = RateClassPackets.CustomDescription(),
                },

                Source =
                {
                    Content = Serialize(Input.Custom_Rate)
                }
            }
            .Create();

        if (Include_RateClassAssignedToMatter.IsEnabled())
            yield return new RateClassAssignedToEntityPacket
            {
                Id = aggregateId,

                RateClass =
                {
                    Id = aggregateId,
                },
                AssignedTo = PolymorphicIds.From($"{Input.Id}", MigrationDbContextTables.MatterPacket),
            }
            .Create();

        if (Include_RateClassParticipatingUser.IsEnabled())

            foreach (var (userId, rate) in distinctRows)
                yield return new RateClassParticipatingEntityPacket
                {
                    Id = Frame.AggregateId(EntityIds.RateClass, $"{Input.Id}", EntityIds.RateClassParticipatingUser, $"{userId}"),
                    HourlyRate = rate,

                    RateClass =
                    {
                        Id = aggregateId,
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = $"{userId}",
                    },
                }
                .Create();
    }
}
