/*
 * Request body for searching notes. Each filter is a plain flag or value, and the serializer's
 * naming options set the JSON names, since no property is given an explicit name. The date-range
 * bounds are typed as object, so any value serializes as it stands. Hashtags start as an empty
 * list and noteId starts as null.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Tallerel;

public record NoteSearchRequest : JsonBase
{
	public int filterByType { get; set; }

	public bool filterIncompleteOnlySet { get; set; }

	public bool filterCompleteOnlySet { get; set; }

	public bool filterAssignedToMeSet { get; set; }

	public bool filterCompletedByMeSet { get; set; }

	public bool filterCreatedByMeSet { get; set; }

	public object? filterUtcCreateDateRangeStart { get; set; }

	public object? filterUtcCreateDateRangeEnd { get; set; }

	public object? filterRawTaskTargetDateRangeStart { get; set; }

	public object? filterRawTaskTargetDateRangeEnd { get; set; }

	public bool filterPinnedOnly { get; set; }

	public bool filterUnpinnedOnly { get; set; }

	public ImmutableList<object> filterHashtagsList { get; set; } = ImmutableList<object>.Empty;

	public long? noteId { get; set; }
}
