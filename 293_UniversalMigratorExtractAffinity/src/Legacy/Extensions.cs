using System;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Affinity.Legacy
{
	/// <summary>
	/// The column readers that the audit and flag readers call by their short names.
	/// </summary>
	internal static class ParseExtensions
	{
		/// <summary>
		/// The column's value as a date and time, as <see cref="IDataReaderParserContextExtensionsSafe.TryParseDateTime(DataReaderParserContext, string)"/> reads it.
		/// </summary>
		public static DateTime ParseDateTime(this DataReaderParserContext This, string Column) => This.TryParseDateTime(Column);

		/// <summary>
		/// The column's Y/N flag, as <see cref="IDataReaderParserContextExtensionsSafe.TryParseBoolYN(DataReaderParserContext, string)"/> reads it.
		/// </summary>
		public static bool ParseBoolYN(this DataReaderParserContext This, string Column) => This.TryParseBoolYN(Column);
	}
}

namespace UniversalMigrator.Extract.Affinity.Legacy.Extensions
{
	/// <summary>
	/// The forms of the readers that the records call with their own switch names; files that call
	/// them import this namespace, so the part's other calls keep the base overloads.
	/// </summary>
	internal static class OldIsNullExtensions
	{
		/// <summary>
		/// Turns a placeholder or too-old date into null, handing on to the storage's OldIsNull; other values pass unchanged.
		/// </summary>
		public static T? OldIsNull<T>(this T This) where T : struct => (object)This switch
		{
			DateTime Value => (T?)(object?)ParsingExtensions.OldIsNull(Value),
			DateOnly Value => (T?)(object?)ParsingExtensions.OldIsNull(Value),
			DateTimeOffset Value => (T?)(object?)ParsingExtensions.OldIsNull(Value),
			_ => This,
		};

		/// <summary>
		/// The column's text; with <paramref name="required"/> a null value fails the row.
		/// </summary>
		public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool required) =>
			System.Data.IDataReaderParserContextExtensionsSafe.TryParseString(This, FieldName, Trim: false, throwOnNull: required);

		/// <summary>
		/// The text of the column at <paramref name="Ordinal"/>; <paramref name="shouldTrim"/> strips the white space around it.
		/// </summary>
		public static string? TryParseString(this DataReaderParserContext This, int Ordinal, bool shouldTrim) =>
			System.Data.IDataReaderParserContextExtensionsSafe.TryParseString(This, Ordinal, shouldTrim);
	}
}
