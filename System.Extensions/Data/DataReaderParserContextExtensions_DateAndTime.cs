using System.Globalization;

namespace System.Data;

public static class DataReaderParserContextExtensions_DateAndTime
{
	/// <summary>
	/// The day of one column at the time of day of another, e.g. 2024-03-01 and "10:30" give
	/// 2024-03-01 10:30. A time that is null or does not parse counts as midnight; a missing day
	/// gives the default, as TryParseDateTime does. A second text that is itself a date (a default
	/// date text such as "1000-01-01 00:00:00.000") names no column: the first column is read whole.
	/// </summary>
	public static DateTime TryParseDateTime(this DataReaderParserContext This, string DateFieldName, string TimeFieldName)
	{
		if (DateTime.TryParse(TimeFieldName, CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
			return This.TryParseDateTime(DateFieldName);

		var Date = This.TryParseDateTime(DateFieldName).Date;
		var Text = This.TryParseString(TimeFieldName, true);

		// A time column may hold a duration since midnight ("10:30:00") or a date and time whose
		// day is ignored.
		var Time = TimeSpan.TryParse(Text, CultureInfo.InvariantCulture, out var Value) ? Value
			: DateTime.TryParse(Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var At) ? At.TimeOfDay
			: TimeSpan.Zero;

		return Date == default ? default : Date + Time;
	}

	/// <summary>
	/// The date and time of a column by its position; a text is read in the given format (e.g.
	/// "HH:mm"), any other value as TryParseDateTime reads it.
	/// </summary>
	public static DateTime TryParseDateTime(this DataReaderParserContext This, int Ordinal, string Format) =>
		DateTime.TryParseExact(This.TryParseString(Ordinal, true), Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out var At) ? At : This.TryParseDateTime(Ordinal);

	/// <summary>
	/// The day of one column at the time of day of another, as <see cref="TryParseDateTime(DataReaderParserContext, string, string)"/> reads them.
	/// </summary>
	public static DateTime ParseDateTime(this DataReaderParserContext This, string DateFieldName, string TimeFieldName) => This.TryParseDateTime(DateFieldName, TimeFieldName);

	/// <summary>
	/// The time of day of a column, as <see cref="TryParseTimeOnly"/> reads it.
	/// </summary>
	public static TimeOnly ParseTimeOnly(this DataReaderParserContext This, string FieldName) => This.TryParseTimeOnly(FieldName);

	/// <summary>
	/// The time of day of a column: a duration since midnight ("10:30:00") or a date and time whose
	/// day is ignored. A null value, or one that does not parse, counts as midnight.
	/// </summary>
	public static TimeOnly TryParseTimeOnly(this DataReaderParserContext This, string FieldName)
	{
		var Text = This.TryParseString(FieldName, true);

		return TimeSpan.TryParse(Text, CultureInfo.InvariantCulture, out var Value) && Value >= TimeSpan.Zero && Value < TimeSpan.FromDays(1) ? TimeOnly.FromTimeSpan(Value)
			: DateTime.TryParse(Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var At) ? TimeOnly.FromDateTime(At)
			: TimeOnly.MinValue;
	}
}
