using System.Globalization;

namespace System.Data;

public static class DataReaderParserContextExtensions_Enum
{
	/// <summary>
	/// The column's value as a member of <typeparamref name="T"/>: a number is taken as the member's
	/// value, a text as the member's name (in any case) or as such a number. A null value, or a text
	/// that names no member, gives the default, as the other TryParse readers give theirs.
	/// </summary>
	public static T TryParseEnum<T>(this DataReaderParserContext This, string FieldName) where T : struct, Enum
	{
		var Text = This.TryParseString(FieldName, true);

		if (Text is null)
		{
			return default;
		}

		if (long.TryParse(Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var Number))
		{
			return (T)Enum.ToObject(typeof(T), Number);
		}

		return Enum.TryParse<T>(Text, true, out var Result) ? Result : default;
	}
}
