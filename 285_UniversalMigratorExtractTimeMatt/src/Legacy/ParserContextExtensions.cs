namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
	/// <summary>
	/// Readers of the legacy rows that name their switches as this extractor's records do. They
	/// stand in this part's namespace, so its records find them before the general readers.
	/// </summary>
	internal static class ParserContextExtensions
	{
		/// <summary>
		/// The column as text to compare, e.g. <c>TryParseText(Column).Equals([Value])</c>; a null value
		/// compares as no text.
		/// </summary>
		public static RegionalizedString TryParseText(this DataReaderParserContext This, string FieldName) =>
			new(IDataReaderParserContextExtensionsSafe.TryParseString(This, FieldName));

		/// <summary>
		/// The column as text, trimmed where <paramref name="TrimResult"/> says so.
		/// </summary>
		public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool TrimResult) =>
			IDataReaderParserContextExtensionsSafe.TryParseString(This, FieldName, TrimString: TrimResult);
	}

	/// <summary>
	/// The code of the custom field view that applies where a record's own code has none.
	/// </summary>
	internal static class Defaults
	{
		public static string Code => string.Empty;
	}

	internal static class CustomFieldCodeExtensions
	{
		/// <summary>
		/// The code as the definition caches key it: upper case, without regard to culture.
		/// </summary>
		public static string ToKey(this string This) => This.ToUpperInvariant();
	}
}

namespace UniversalMigrator.Extract.TimeMatters
{
	/// <summary>
	/// Readers of the legacy rows that name their switches as this extractor's records do. This
	/// one stands a namespace further out than <see cref="Legacy.ParserContextExtensions"/>, so a
	/// call that names <c>nullString</c> finds it and a call with a plain switch does not.
	/// </summary>
	internal static class NullStringParserContextExtensions
	{
		/// <summary>
		/// The column as trimmed text; with <paramref name="nullString"/> a blank text gives null.
		/// </summary>
		public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool nullString)
		{
			var Text = IDataReaderParserContextExtensionsSafe.TryParseString(This, FieldName, TrimString: true);

			return nullString && string.IsNullOrWhiteSpace(Text) ? null : Text;
		}
	}
}
