namespace System.Net.Http;

/// <summary>
/// Cuts a date range into pieces, as the calendar query asks of it.
/// </summary>
internal static class DateRangeExtensions
{
	/// <summary>
	/// Pieces of the given number of years each, the first starting at the range's start and the
	/// last ending at its end (shorter where the range ends first); an empty range gives none.
	/// </summary>
	public static IEnumerable<DateRange> GetYears(this DateRange This, int Years)
	{
		for (var From = This.From; From < This.Till;)
		{
			var Next = From.AddYears(Years);
			var Till = Next < This.Till ? Next : This.Till;
			yield return new DateRange { From = From, Till = Till };
			From = Till;
		}
	}
}
