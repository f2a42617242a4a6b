namespace System.Net.Http;

/// <summary>
/// A span of time from <see cref="From"/> to <see cref="Till"/>, e.g. the period a query covers or
/// one window of a <see cref="ConcurrentDateRangeWalker{TRow}"/>.
/// </summary>
public record DateRange
{
	public DateTimeOffset From { get; init; }

	public DateTimeOffset Till { get; init; }

	/// <summary>
	/// Gives the range as its two ends, e.g. <c>var (From, Till) = Range;</c>.
	/// </summary>
	public void Deconstruct(out DateTimeOffset From, out DateTimeOffset Till)
	{
		From = this.From;
		Till = this.Till;
	}
}
