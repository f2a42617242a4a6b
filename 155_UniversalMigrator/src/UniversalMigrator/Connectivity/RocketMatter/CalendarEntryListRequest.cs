/*
 * Request for a calendar entry list: a date range and the users whose entries are wanted.
 */
using System;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record CalendarEntryListRequest : DisplayRecord
{
	public required DateTimeOffset DateFrom { get; init; }
	public required DateTimeOffset DateTill { get; init; }
	/// <summary>
	/// Because the property is required, callers must set it, so the empty default only stands when
	/// a caller passes it explicitly.
	/// </summary>
	public required ImmutableArray<long> UserIds { get; init; } = [];
}
