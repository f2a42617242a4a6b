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
			_ => throw new ArgumentOutOfRangeException(nameof(Format), Format, null),
		};
	}
}
