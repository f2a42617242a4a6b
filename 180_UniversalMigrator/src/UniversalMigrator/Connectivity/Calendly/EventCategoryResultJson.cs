/*
 * Turns a response that lists users into one flat array of event type summaries.
 */
using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Connectivity.Calendly;

public record EventCategoryResultJson : ListResponseJson<EventCategorySummaryJson>
{
	public ImmutableArray<EventCategoryUserJson>? Results { get; init; }

	/// <summary>
	/// EmptyIfNull wraps Results and each user's Event_Types before flattening. Summaries come out
	/// grouped by user, in user order.
	/// </summary>
	public override ImmutableArray<EventCategorySummaryJson>? ToImmutableArray ()
		=> Results.EmptyIfNull().SelectMany(x => x.Event_Types.EmptyIfNull(), (x, y) => y).ToImmutableArray();
}
