namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

/// <summary>
/// The readers that the legacy records call beside the shared ones in System.Extensions.
/// </summary>
internal static class ParserContextExtensions
{
	/// <summary>
	/// The text of the column, trimmed of the whitespace around it when <paramref name="AllowNoWhitespace"/>
	/// is set.
	/// </summary>
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool AllowNoWhitespace)
		=> IDataReaderParserContextExtensionsSafe.TryParseString(This, FieldName, Trim: AllowNoWhitespace);

	/// <summary>
	/// Null where the column holds no value; otherwise the column read by <paramref name="Parse"/>, so
	/// a stored zero stays a zero.
	/// </summary>
	public static T? IfNotNull<T>(this DataReaderParserContext This, string FieldName, Func<string, T> Parse) where T : struct
		=> IsNull(This, FieldName) ? null : Parse(FieldName);

	/// <inheritdoc cref="IfNotNull{T}(DataReaderParserContext, string, Func{string, T})"/>
	public static T? IfNotNull<T>(this DataReaderParserContext This, string FieldName, Func<DataReaderParserContext, string, T> Parse) where T : struct
		=> IsNull(This, FieldName) ? null : Parse(This, FieldName);

	private static bool IsNull(DataReaderParserContext This, string FieldName)
		=> This.DataReader[FieldName] is null or DBNull;
}
