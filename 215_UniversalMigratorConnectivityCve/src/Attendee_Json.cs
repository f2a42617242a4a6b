/*
 * Declares immutable record shapes for attendee data: an address, named code objects,
 * recommendations with mutual interests, and player state with nested achievement and goal
 * progress. Records nest through nullable ImmutableArray properties, so a player holds progress
 * entries and each entry holds goal progress. Value-type properties are nullable, so an unset
 * value stays distinct from zero or false.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Cvent;

public record AttendeeJsonAddress : JsonRecord
{
	public string Country { get; init; }

	public string CountryCode { get; init; }

	public string City { get; init; }

	public string Region { get; init; }

	public string RegionCode { get; init; }

	/// <summary>
	/// Extends the base builder's output with city, region and country, passed together as one
	/// sequence, nulls included.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		=> base.GetDebuggerDisplayBuilder( Builder ).Data.Add( (IEnumerable<String?>)new String?[]{ City, Region, Country } );
}

public record AttendeeNamedObjectJson : JsonRecord<string>
{
	public string Name { get; init; }

	public string Code { get; init; }

	/// <summary>
	/// Layers Name as data and Code as a postfix onto the base record's display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		=> base.GetDebuggerDisplayBuilder( Builder ).Data.Add( Name ).Postfix.Add( Code );
}


public record AttendeeRecommendationJson : JsonRecord
{
	public string Reason { get; init; }

	public int? Order { get; init; }

	public ImmutableArray<AttendeeMutualInterestJson>? MutualInterests { get; init; }

	public bool? IntroductionSent { get; init; }
}

public record AttendeeMutualInterestJson : JsonRecord<string>
{
	public string Text { get; init; }
}

public record AttendeePlayerJson : JsonRecord<string>
{
	public bool? LeaderboardOptOut { get; init; }

	public int? TotalScore { get; init; }

	public int? Rank { get; init; }

	/// <summary>
	/// Null means the list was never set, which differs from an empty array.
	/// </summary>
	public ImmutableArray<AttendeePlayerProgressJson>? Progress { get; init; }
}


public record AttendeePlayerProgressJson : JsonRecord
{
	public string AchievementId { get; init; }

	public string AchievementName { get; init; }

	public int? Level { get; init; }

	public int? TotalPoints { get; init; }

	public double? FractionCompleted { get; init; }

	public string StickerName { get; init; }

	public ImmutableArray<AttendeePlayerGoalProgressJson>? GoalProgress { get; init; }
}

public record AttendeePlayerGoalProgressJson : JsonRecord
{
	public string GoalId { get; init; }

	public int? Count { get; init; }

	public int? Points { get; init; }

	public double? FractionCompleted { get; init; }
}
