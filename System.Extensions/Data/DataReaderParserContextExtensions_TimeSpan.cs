using System.Globalization;

namespace System.Data;

public static class DataReaderParserContextExtensions_TimeSpan
{
	/// <summary>
	/// The column's duration as the reader gives it: a time span, or its text such as "01:30:00"; a
	/// null value, or one that does not parse, gives TimeSpan.Zero.
	/// </summary>
	public static TimeSpan TryParseTimeSpan(this DataReaderParserContext This, string FieldName) =>
		TimeSpan.TryParse(This.TryParseString(FieldName, true), CultureInfo.InvariantCulture, out var Value) ? Value : TimeSpan.Zero;

	/// <summary>
	/// The column's duration read in the given format; a null value, or one that does not parse,
	/// gives TimeSpan.Zero, as the other TryParse readers give their default.
	/// </summary>
	public static TimeSpan TryParseTimeSpan(this DataReaderParserContext This, string FieldName, TimeSpanFormat TimeSpanFormat) =>
		ParseTimeSpan(This.TryParseString(FieldName, true), TimeSpanFormat);

	/// <inheritdoc cref="TryParseTimeSpan(DataReaderParserContext, string, TimeSpanFormat)"/>
	public static TimeSpan TryParseTimeSpan(this DataReaderParserContext This, int Ordinal, TimeSpanFormat TimeSpanFormat) =>
		ParseTimeSpan(This.TryParseString(Ordinal, true), TimeSpanFormat);

	private static TimeSpan ParseTimeSpan(string? Text, TimeSpanFormat TimeSpanFormat)
	{
		return TimeSpanFormat switch
		{
			TimeSpanFormat.BinaryMinutes when double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out var Minutes) => TimeSpan.FromMinutes(Minutes),
			TimeSpanFormat.BinaryMinutes => TimeSpan.Zero,
			TimeSpanFormat.SignedHoursMinutes => ParseSignedHoursMinutes(Text),
			TimeSpanFormat.HoursMinutesSeconds => ParseHoursMinutesSeconds(Text),
			TimeSpanFormat.Hours_Fraction when double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out var Hours) => TimeSpan.FromHours(Hours),
			TimeSpanFormat.Hours_Fraction => TimeSpan.Zero,
			TimeSpanFormat.D_HH_MM_SS_FFFFFFF when TimeSpan.TryParseExact(Text, "c", CultureInfo.InvariantCulture, out var Value) => Value,
			TimeSpanFormat.D_HH_MM_SS_FFFFFFF => TimeSpan.Zero,
			TimeSpanFormat.StandardFractionalSeconds when double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out var Seconds) => TimeSpan.FromSeconds(Seconds),
			TimeSpanFormat.StandardFractionalSeconds => TimeSpan.Zero,
			TimeSpanFormat.Iso8601NoZeroDays => ParseIso8601(Text),
			TimeSpanFormat.HHmmss => ParseHHmmss(Text),
			TimeSpanFormat.Default => TimeSpan.TryParse(Text, CultureInfo.InvariantCulture, out var Value) ? Value : TimeSpan.Zero,
			TimeSpanFormat.Milliseconds when double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out var Milliseconds) => TimeSpan.FromMilliseconds(Milliseconds),
			TimeSpanFormat.Milliseconds => TimeSpan.Zero,
			TimeSpanFormat.MinutesAndSeconds => ParseMinutesAndSeconds(Text),
			_ => throw new ArgumentOutOfRangeException(nameof(TimeSpanFormat), TimeSpanFormat, null),
		};
	}

	/// <summary>
	/// "1:30" gives 1 hour 30 minutes and "-0:15" minus 15 minutes; text without the colon, or with
	/// a part that is not a number, gives TimeSpan.Zero.
	/// </summary>
	private static TimeSpan ParseSignedHoursMinutes(string? Text)
	{
		var Sign = Text?.StartsWith('-') == true ? -1 : 1;
		var Parts = Text?.TrimStart('-', '+').Split(':');

		return Parts is [var Hours, var Minutes]
			&& int.TryParse(Hours, NumberStyles.None, CultureInfo.InvariantCulture, out var H)
			&& int.TryParse(Minutes, NumberStyles.None, CultureInfo.InvariantCulture, out var M)
			? Sign * (TimeSpan.FromHours(H) + TimeSpan.FromMinutes(M))
			: TimeSpan.Zero;
	}

	/// <summary>
	/// "90:30" gives 90 minutes 30 seconds and "-0:15" minus 15 seconds; a number alone, e.g. "45"
	/// or "1.5", is a count of minutes; other text gives TimeSpan.Zero.
	/// </summary>
	private static TimeSpan ParseMinutesAndSeconds(string? Text)
	{
		if (double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out var Count))
		{
			return TimeSpan.FromMinutes(Count);
		}

		var Sign = Text?.StartsWith('-') == true ? -1 : 1;
		var Parts = Text?.TrimStart('-', '+').Split(':');

		return Parts is [var Minutes, var Seconds]
			&& int.TryParse(Minutes, NumberStyles.None, CultureInfo.InvariantCulture, out var M)
			&& double.TryParse(Seconds, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var S)
			? Sign * (TimeSpan.FromMinutes(M) + TimeSpan.FromSeconds(S))
			: TimeSpan.Zero;
	}

	/// <summary>
	/// "PT1H30M" gives 1 hour 30 minutes and "P1DT2H" a day and 2 hours; text that is not such a
	/// duration gives TimeSpan.Zero.
	/// </summary>
	private static TimeSpan ParseIso8601(string? Text)
	{
		try
		{
			return Text.IsBlank() ? TimeSpan.Zero : Xml.XmlConvert.ToTimeSpan(Text!);
		}
		catch (FormatException)
		{
			return TimeSpan.Zero;
		}
	}

	/// <summary>
	/// "14:30:00" gives 14 hours 30 minutes; text without the three parts, or with a part that is
	/// not a number, gives TimeSpan.Zero.
	/// </summary>
	private static TimeSpan ParseHoursMinutesSeconds(string? Text)
	{
		var Parts = Text?.Split(':');

		return Parts is [var Hours, var Minutes, var Seconds]
			&& int.TryParse(Hours, NumberStyles.None, CultureInfo.InvariantCulture, out var H)
			&& int.TryParse(Minutes, NumberStyles.None, CultureInfo.InvariantCulture, out var M)
			&& double.TryParse(Seconds, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var S)
			? TimeSpan.FromHours(H) + TimeSpan.FromMinutes(M) + TimeSpan.FromSeconds(S)
			: TimeSpan.Zero;
	}

	/// <summary>
	/// "133005" gives 13 hours 30 minutes 5 seconds and "93005" 9:30:05; text of more than six
	/// characters, or with a character that is not a digit, gives TimeSpan.Zero.
	/// </summary>
	private static TimeSpan ParseHHmmss(string? Text)
	{
		var Digits = Text?.Trim() ?? string.Empty;

		if (Digits.Length is 0 or > 6 || !Digits.All(char.IsAsciiDigit))
			return TimeSpan.Zero;

		Digits = Digits.PadLeft(6, '0');

		return TimeSpan.FromHours(int.Parse(Digits[..2], CultureInfo.InvariantCulture))
			+ TimeSpan.FromMinutes(int.Parse(Digits[2..4], CultureInfo.InvariantCulture))
			+ TimeSpan.FromSeconds(int.Parse(Digits[4..], CultureInfo.InvariantCulture));
	}
}
