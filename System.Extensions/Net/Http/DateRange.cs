namespace System.Net.Http;

/// <summary>
/// A span of time from <see cref="From"/> to <see cref="Till"/>, e.g. the period a query covers or
/// one window of a <see cref="ConcurrentDateRangeWalker{TRow}"/>.
/// </summary>
public record DateRange
{
	public DateTimeOffset From { get; init; }

	public DateTimeOffset Till { get; init; }
}
