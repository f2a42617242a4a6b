/*
 * Converts cached rate classes into migration frames, optionally one rate class frame plus one
 * participation frame per user and start date. Members are either single users or levels, and a
 * level expands to every user whose category display number matches. The expanded rules are sorted
 * by start date, reduced to one rule per user and date, and then chained per user so that each
 * rule stays in effect until that user's next rule begins.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dravonix.Caching;
using UniversalMigrator.Extract.Dravonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dravonix.Agents;

record RateClassAgentRule : DisplayRecord
{
    public long UserId { get; init; }
    public decimal HourlyRate { get; init; }
    public DateOnly Date_From { get; init; }
}

static class RateClassAgentHelpers
{
    public static List<RateClassAgentRule> GetRulesForRateClasses(RateClassMemberCache_ByRateClassId MemberCache, UserCategoryCache UserCategoryCache, UserCache_ByUserCategoryDisplayNumber UserCache, long RateClassId)
    {
        var Results = new List<RateClassAgentRule>();
		// On the same date, entries are ordered by descending MemberType. Because Deduplicate
		// keeps the last entry, the member type with the lowest value wins a tie for a user.
		foreach(var Input in MemberCache.ByIds[RateClassId].OrderBy(x => x.Date_From).ThenByDescending(x => x.MemberType).ToList())
		{
			if(Input.MemberType == RateClassMemberType.User)
			{
				var Item = new RateClassAgentRule
				{
					Date_From = Input.Date_From,
					HourlyRate = Input.HourlyRate,
					UserId = Input.MemberId,
				};
				Results.Add(Item);
			}
			else if (Input.MemberType == RateClassMemberType.Level)
            {
                // A level whose category is missing from the cache adds no rules.
                if (UserCategoryCache.ById.TryGetValue(Input.MemberId) is { } Category)
                {
                    // Every user in the category gets the level's rate and start date. A user
                    // entry on the same date can still override it after sorting and
                    // deduplication.
                    foreach (var User in UserCache.ByIds[Category.DisplayNumber])
                    {
                        var Item = new RateClassAgentRule
                        {
                            Date_From = Input.Date_From,
                            HourlyRate = Input.HourlyRate,
                            UserId = User.Id,
                        };
                        Results.Add(Item);
                    }
                }
            }
		}
        return Results;
    }

    /// <summary>
    /// GroupBy keeps the input order both of groups and within groups, so Last picks the latest
    /// entry in sorted order for each user and date.
    /// </summary>
    public static List<RateClassAgentRule> Deduplicate(this List<RateClassAgentRule> This)
        => This.GroupBy(x => (x.UserId, x.Date_From)).Select(G => G.Last()).ToList();

    public static IEnumerable<Frame<RateClassParticipatingEntityPacket>> Generate(this List<RateClassAgentRule> This, string RateClassId, TimeZoneInfo TargetTimeZone)
    {
        // Each user's rules keep their date order, so index + 1 is always that user's next later
        // rule.
        var In = This.GroupBy(x => x.UserId).ToDictionary(x => x.Key, x => x.WithIndexes().ToDictionary(@as => @as.Index, by => by.Item));
        foreach (var (UserId, Rules) in In)
        {
            foreach(var (Index, Item) in Rules)
            {
                // Example: if a user's rules start on days A and B, A covers A to B and B runs to
                // DateOnly.MaxValue.
                var DateTo = Rules.TryGetValue(Index + 1)?.Date_From ?? DateOnly.MaxValue;
                var Result = new Frame<RateClassParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(RateClassId, $"{Item.UserId}", $"{Item.Date_From}"),
                        Effective_From = Item.Date_From.WithTimeZone(TargetTimeZone),
                        Effective_Till = DateTo.WithTimeZone(TargetTimeZone),
						HourlyRate = Item.HourlyRate,
                        RateClass =
                        {
                            Id = RateClassId
                        },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = $"{Item.UserId}"
                        }
                    }
                }.Create();
                yield return Result;
            }
        }
    }
}

/// <summary>
/// Reads every rate class from the cache and emits frames for the enabled includes.
/// </summary>
class RateClassAgent_Default : Agent<RateClass, Include_Any>
{
    #region Flags

    public required Include_RateClass Include_RateClass { protected get; init; }
    public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }

	#endregion

	#region Dependencies

	public required RateClassCache RateClassCache { protected get; init; }
    public required RateClassMemberCache_ByRateClassId MemberCache { protected get; init; }
    public required UserCategoryCache UserCategoryCache { protected get; init; }
    public required UserCache_ByUserCategoryDisplayNumber UserCache { protected get; init; }


    #endregion

    protected override async IAsyncEnumerable<object> ConvertItemAsync(RateClass Input, QueryExtractorInputContext InputContext)
    {
        var RateClassId = $"{Input.Id}";

        if (Include_RateClass.IsEnabled())
        {
            var RateClassFrame = new Frame<RateClassPacket>
            {
                Original =
                {
                    Id = RateClassId,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject
                }
            }.CreateIfValid();
			yield return RateClassFrame;
        }

        if (Include_RateClassParticipatingUser.IsEnabled())
        {
            // The order matters here: Deduplicate relies on the sort inside
            // GetRulesForRateClasses, and Generate relies on unique user and date pairs to produce
            // distinct ids and non-empty periods.
            var RateClassParticipatingUserFrames = RateClassAgentHelpers.GetRulesForRateClasses(MemberCache, UserCategoryCache, UserCache, Input.Id).Deduplicate().Generate(RateClassId, TargetTimeZone.Value);
            foreach (var RateClassParticipatingUserFrame in RateClassParticipatingUserFrames)
                yield return RateClassParticipatingUserFrame;
        }
    }

	/// <summary>
	/// The items come from the cache's SafeValues rather than a query, so the token is not used
	/// here.
	/// </summary>
	protected override IAsyncEnumerable<RateClass> GetItemsAsync(CancellationToken Token) => RateClassCache.SafeValues.ToAsyncEnumerable();
}
