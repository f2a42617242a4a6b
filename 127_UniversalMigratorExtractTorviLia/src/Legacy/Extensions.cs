using System.Globalization;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>
/// How the rows of this part read their columns: dates held as numbers, matter keys made of three
/// columns, user ids, flags and the kinds of custom fields.
/// </summary>
internal static class Extensions
{
	/// <summary>
	/// A date held as the number yyyyMMdd, e.g. 20240315 for 15 March 2024. A null, zero or
	/// negative value, or one that is no date, gives null.
	/// </summary>
	public static DateOnly? ParseDateInt(this DataReaderParserContext Context, string Column)
	{
		DateOnly? Result = null;

		var Text = Context.TryParseString(Column, TrimResult: true);
		if (long.TryParse(Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var Value) && Value > 0)
		{
			if (DateOnly.TryParseExact($"{Value:00000000}", "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var Date))
			{
				Result = Date;
			}
		}

		return Result;
	}

	/// <summary>
	/// The three parts of a matter key, each trimmed; a null part gives empty text.
	/// </summary>
	public static (string, string, string) ParseMatterId(this DataReaderParserContext Context, string Column1, string Column2, string Column3) =>
		(Context.TryParseString(Column1, TrimResult: true) ?? "", Context.TryParseString(Column2, TrimResult: true) ?? "", Context.TryParseString(Column3, TrimResult: true) ?? "");

	/// <summary>
	/// The matter key of a time entry, from the matter columns that the time entry rows share.
	/// </summary>
	public static (string, string, string) ParseMatterId(this DataReaderParserContext Context) =>
		Context.ParseMatterId(TorviLiaQueries.Columns.Matter_Country, TorviLiaQueries.Columns.Matter_Firm, TorviLiaQueries.Columns.Matter_File);

	/// <summary>
	/// The id of the user that a column names, trimmed; a blank column gives null.
	/// </summary>
	public static string? GetUserId(this DataReaderParserContext Context, string Column) =>
		Context.TryParseString(Column, TrimResult: true).EmptyIsNull();

	/// <summary>
	/// A run of Count blanks, which stands for a key part that the row does not hold.
	/// </summary>
	public static string EmptyChar(this DataReaderParserContext Context, int Count) => new(' ', Count);

	/// <summary>
	/// A flag column that marks a row as deleted: true, Y or a non-zero number is set; null, blank,
	/// N, false or zero is not.
	/// </summary>
	public static bool ParseIsDeleted(this DataReaderParserContext Context, string Column)
	{
		var Text = Context.TryParseString(Column, TrimResult: true);

		return Text switch
		{
			null or "" => false,
			_ when bool.TryParse(Text, out var Flag) => Flag,
			_ when long.TryParse(Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var Number) => Number != 0,
			_ => Text.Equals("Y", StringComparison.OrdinalIgnoreCase),
		};
	}

	/// <summary>
	/// The owner of a custom field named by a column (Client or Matter, in any case); any other
	/// text gives Unknown.
	/// </summary>
	public static CustomFieldParentType GetCustomFieldParentType(this DataReaderParserContext Context, string Column) =>
		ParseName(Context.TryParseString(Column, TrimResult: true), CustomFieldParentType.Unknown);

	/// <summary>
	/// Where the presets of a custom field come from, named by a column (User, NotSpecified,
	/// StandardOptionDefinition or CustomOptionDefinition, in any case); any other text gives Unknown.
	/// </summary>
	public static CustomFieldPresetKind GetFieldPresetSource(this DataReaderParserContext Context, string Column) =>
		ParseName(Context.TryParseString(Column, TrimResult: true), CustomFieldPresetKind.Unknown);

	/// <summary>
	/// The text, or null where it is null or empty.
	/// </summary>
	public static string? EmptyIsNull(this string? This) => string.IsNullOrEmpty(This) ? null : This;

	/// <summary>
	/// The date, or null where it is null or old (as OldIsNull reads it); the type arguments name the
	/// date type and its nullable form, as callers at another version give them.
	/// </summary>
	public static DateOnly? OldIsNull<TDate, TResult>(this DateOnly? This) => This.OldIsNull();

	private static T ParseName<T>(string? Text, T Default) where T : struct, Enum =>
		Text.IsNotBlank() && !long.TryParse(Text, out _) && Enum.TryParse<T>(Text, true, out var Result) ? Result : Default;

	/// <summary>
	/// The value as text. With TrimResult the white space around it goes; with Required false a
	/// column that the result does not have gives null instead of failing the row; with isNullable
	/// false a null value gives empty text.
	/// </summary>
	public static string? TryParseString(this DataReaderParserContext Context, string FieldName, bool TrimResult = false, bool Required = true, bool isNullable = true)
	{
		string? Result = null;

		if (Required || Context.ColumnNames.Contains(FieldName))
		{
			Result = IDataReaderParserContextExtensionsSafe.TryParseString(Context, FieldName, Trim: TrimResult);
		}

		return isNullable ? Result : Result ?? "";
	}
}

/// <summary>
/// The column readers that the matter custom field rows call as plain methods (the project imports
/// this class with a static using); each reads as its extension of the same name does.
/// </summary>
internal static class ColumnReaders
{
	public static string? TryParseString(DataReaderParserContext Context, string FieldName, bool Trim) =>
		IDataReaderParserContextExtensionsSafe.TryParseString(Context, FieldName, Trim: Trim);

	public static long TryParseLong(DataReaderParserContext Context, string FieldName) =>
		IDataReaderParserContextExtensionsSafe.TryParseLong(Context, FieldName);

	public static decimal TryParseDecimal(DataReaderParserContext Context, string FieldName) =>
		IDataReaderParserContextExtensionsSafe.TryParseDecimal(Context, FieldName);
}

/// <summary>
/// The categories of the invoice lines, by their names in the source (in any case).
/// </summary>
internal static class TransactionCategories
{
	public static TransactionCategory Parse(string? Value) =>
		Value.IsNotBlank() && !long.TryParse(Value, out _) && Enum.TryParse<TransactionCategory>(Value!.Trim(), true, out var Result) ? Result : TransactionCategory.Unknown;
}

/// <summary>
/// The types of the invoice lines, by their names in the source (in any case).
/// </summary>
internal static class TransactionTypes
{
	public static TransactionType Parse(string? Value) =>
		Value.IsNotBlank() && !long.TryParse(Value, out _) && Enum.TryParse<TransactionType>(Value!.Trim(), true, out var Result) ? Result : TransactionType.Unknown;
}
