/*
 * Describes one user entry in the event category response: identity, booking links and avatar
 * fields. It also holds the nested event type summaries that EventCategoryResultJson flattens.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Calendly;

public record EventCategoryUserJson : JsonBase<long>
{
	public string Uuid { get; init; }
	public string Slug { get; init; }
	public string Name { get; init; }
	public string Type { get; init; }
	public string Avatar_Url { get; init; }
	public string Avatar_Letter { get; init; }
	public string Booking_Url { get; init; }
	public string Human_Booking_Url { get; init; }
	/// <summary>
	/// Nullable, so a missing array stays distinct from an empty one.
	/// </summary>
	public ImmutableArray<EventCategorySummaryJson>? Event_Types { get; init; }
	public object Next_Page { get; init; }
}
