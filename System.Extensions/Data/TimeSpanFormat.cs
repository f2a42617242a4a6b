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

	/// <summary>A count of hours held as a number with a fraction, e.g. 1.5 for 1:30.</summary>
	Hours_Fraction,

	/// <summary>An ISO 8601 duration, e.g. "PT1H30M"; the days part is left out when there are none.</summary>
	Iso8601NoZeroDays,

	/// <summary>Days, hours, minutes, seconds and fraction as .NET writes a TimeSpan, e.g. "1.02:30:00.5000000" or "02:30:00".</summary>
	D_HH_MM_SS_FFFFFFF,

	/// <summary>A count of seconds held as a number with a fraction, e.g. 5400.5 for 1:30:00.5.</summary>
	StandardFractionalSeconds,

	/// <summary>A time of day as six digits, hours, minutes and seconds with no separator, e.g. "133005" for 13:30:05; fewer digits are read as having leading zeros.</summary>
	HHmmss,

	/// <summary>The duration as the reader gives it, read as <see cref="DataReaderParserContextExtensions_TimeSpan.TryParseTimeSpan(DataReaderParserContext, string)"/> reads it without a format, e.g. "01:30:00".</summary>
	Default,

	/// <summary>A count of milliseconds held as a number, e.g. 5400000 for 1:30.</summary>
	Milliseconds,

	/// <summary>The names that callers at another version use for a count of minutes.</summary>
	Minutes = BinaryMinutes,
	Integer = BinaryMinutes,

	/// <summary>The name that callers at another version use for a count of hours with a fraction.</summary>
	Hours = Hours_Fraction,

	/// <summary>The name that callers at another version use for a count of hours with a fraction.</summary>
	TotalHours = Hours_Fraction,

	/// <summary>The name that callers at another version use for a count of hours with three decimals after a dot, e.g. 1.500.</summary>
	TimeSpan_3_DecimalDot = Hours_Fraction,

	/// <summary>The names that callers at another version use for a full TimeSpan text and for hours, minutes and seconds.</summary>
	Full = D_HH_MM_SS_FFFFFFF,
	HoursMinutsYSeconds = HoursMinutesSeconds,

	/// <summary>The name that callers at another version use for a count of seconds.</summary>
	Seconds = StandardFractionalSeconds,

	/// <summary>The name that callers at another version use for a time of day given as hours, minutes and seconds.</summary>
	TimeOnly = HoursMinutesSeconds,

	/// <summary>The name that callers at another version use for a count of hours with a fraction, as the diary durations of the same source are read.</summary>
	FormatP = Hours_Fraction,

	/// <summary>The name that callers at another version use for a duration given as hours, minutes and seconds.</summary>
	Time = HoursMinutesSeconds,

	/// <summary>The name that callers at another version use for an ISO 8601 duration.</summary>
	ISO_8601 = Iso8601NoZeroDays,

	/// <summary>The name that callers at another version use for hours and minutes separated by a colon.</summary>
	Colon = SignedHoursMinutes,

	/// <summary>The name that callers at another version use for a count of minutes.</summary>
	MinutesOnly = BinaryMinutes,

	/// <summary>Minutes and seconds as text, e.g. "90:30" for 1:30:30; a number alone is a count of minutes (numbered after the last value above).</summary>
	MinutesAndSeconds = Milliseconds + 1,

	/// <summary>The names that callers at another version use for a duration and an offset read as the reader gives them.</summary>
	TimezoneEnd = Default,
	ForceCultureAsPercentage = Default,
}
