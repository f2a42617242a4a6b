using System.Globalization;

namespace System.Data;

public static class DataReaderParserContextExtensions_TimeSpan
{
	/// <summary>
	/// The column's duration read in the given format; a null value, or one that does not parse,
	/// gives TimeSpan.Zero, as the other TryParse readers give their default.
	/// </summary>
	public static TimeSpan TryParseTimeSpan(this DataReaderParserContext This, string FieldName, TimeSpanFormat Format)
	{
		var Text = This.TryParseString(FieldName, true);

		return Format switch
		{
			TimeSpanFormat.BinaryMinutes when double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out var Minutes) => TimeSpan.FromMinutes(Minutes),
			TimeSpanFormat.BinaryMinutes => TimeSpan.Zero,
			TimeSpanFormat.SignedHoursMinutes => ParseSignedHoursMinutes(Text),
			TimeSpanFormat.HoursMinutesSeconds => ParseHoursMinutesSeconds(Text),
			_ => throw new ArgumentOutOfRangeException(nameof(Format), Format, null),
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
}
