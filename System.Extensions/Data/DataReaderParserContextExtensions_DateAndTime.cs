using System.Globalization;

namespace System.Data;

public static class DataReaderParserContextExtensions_DateAndTime
{
	/// <summary>
	/// The day of one column at the time of day of another, e.g. 2024-03-01 and "10:30" give
	/// 2024-03-01 10:30. A time that is null or does not parse counts as midnight; a missing day
	/// gives the default, as TryParseDateTime does.
	/// </summary>
	public static DateTime TryParseDateTime(this DataReaderParserContext This, string DateFieldName, string TimeFieldName)
	{
		var Date = This.TryParseDateTime(DateFieldName).Date;
		var Text = This.TryParseString(TimeFieldName, true);

		// A time column may hold a duration since midnight ("10:30:00") or a date and time whose
		// day is ignored.
		var Time = TimeSpan.TryParse(Text, CultureInfo.InvariantCulture, out var Value) ? Value
			: DateTime.TryParse(Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var At) ? At.TimeOfDay
			: TimeSpan.Zero;

		return Date == default ? default : Date + Time;
	}
}
