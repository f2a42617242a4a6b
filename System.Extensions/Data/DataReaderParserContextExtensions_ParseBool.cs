using System.Globalization;

namespace System.Data;

public static class DataReaderParserContextExtensions_ParseBool
{
	/// <summary>
	/// The column as a flag, as TryParseBool reads it (a bit or number is true when not zero, a text
	/// is true/false or such a number), except that a value which is neither throws instead of
	/// giving the default; a null value gives false.
	/// </summary>
	public static bool ParseBool(this DataReaderParserContext This, string FieldName) => This.TryParseString(FieldName, Trim: true) switch
	{
		null => false,
		var Text when bool.TryParse(Text, out var Flag) => Flag,
		var Text => decimal.Parse(Text, NumberStyles.Float, CultureInfo.InvariantCulture) != 0,
	};

	/// <summary>
	/// The column of the reader's current row as a flag, as the parser context form reads it.
	/// </summary>
	public static bool ParseBool(this IDataReader This, string FieldName) => DataReaderParserContext.Create(This).ParseBool(FieldName);
}
