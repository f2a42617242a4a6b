using System.Text;

namespace System.Data;

/// <summary>
/// The readers of <see cref="IDataReaderParserContextExtensionsSafe"/> for a column named by UTF-8
/// text (a "Name"u8 literal).
/// </summary>
public static class DataReaderParserContextExtensions_Utf8
{
	public static string? TryParseString(this DataReaderParserContext This, ReadOnlySpan<byte> FieldName, bool Trim = false) => This.TryParseString(Encoding.UTF8.GetString(FieldName), Trim);

	public static bool TryParseBoolYN(this DataReaderParserContext This, ReadOnlySpan<byte> FieldName) => This.TryParseBoolYN(Encoding.UTF8.GetString(FieldName));
}
