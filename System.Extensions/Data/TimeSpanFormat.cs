namespace System.Data;

/// <summary>
/// How a column holds a duration, for <see cref="DataReaderParserContextExtensions_TimeSpan.TryParseTimeSpan"/>.
/// </summary>
public enum TimeSpanFormat
{
	/// <summary>A count of minutes held as a number, e.g. 90 for 1:30.</summary>
	BinaryMinutes,

	/// <summary>Hours and minutes as text, with an optional sign, e.g. "1:30" or "-0:15".</summary>
	SignedHoursMinutes,

	/// <summary>Hours, minutes and seconds as text, e.g. "14:30:00".</summary>
	HoursMinutesSeconds,

	/// <summary>The name that callers at another version use for a count of minutes.</summary>
	Minutes = BinaryMinutes,
}
