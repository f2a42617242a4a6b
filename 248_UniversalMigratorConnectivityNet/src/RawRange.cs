namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// Contains all information that is used to specify the expected result of an enumeration.
/// </summary>
public record RawRange : DisplayRecord
{
	public long From  { get; init; } = RawRanges.From;
	public long Till  { get; init; } = RawRanges.Till;
}

public static class RawRanges
{
	/// <summary>
	/// Gives the widest range, from zero up to the Till ceiling.
	/// </summary>
	public static RawRange Max()
	{
		return new RawRange { From = From, Till = Till };
	}

	public static long From       { get; } = 0L;
	public static long Till       { get; } = 99999999999999999L;
	/// <summary>
	/// Sent as nResults, so it sets the largest number of documents asked for on each page.
	/// </summary>
	public static long MaxResults { get; } = 10000L;
}
