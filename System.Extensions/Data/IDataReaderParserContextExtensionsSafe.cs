using System.Globalization;

namespace System.Data;

/// <summary>
/// Reads a column of the current row, by name or by ordinal, as a typed value. A null (DBNull) value,
/// or one that does not convert, gives the type's default (null for text and bytes); a column that
/// the result does not have throws <see cref="IndexOutOfRangeException"/>.
/// </summary>
public static class IDataReaderParserContextExtensionsSafe
{
	/// <summary>
	/// The value as text; <paramref name="Trim"/> strips the white space around it. Callers at other
	/// versions name the same switch <paramref name="trimWhitespace"/>; with <paramref name="coalesce"/>,
	/// or with <paramref name="AllowNull"/> or <paramref name="allowDBNull"/> false, a null value gives
	/// empty text; with <paramref name="DiscardEmpty"/> a blank text gives null; with
	/// <paramref name="ModifyForBoolean"/> a bit value is given as Y or N (as <see cref="TryParseBoolYN"/>
	/// reads it).
	/// </summary>
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool Trim = false, bool coalesce = false, bool trimWhitespace = false, bool AllowNull = true, bool allowDBNull = true, bool DiscardEmpty = false, bool ModifyForBoolean = false)
	{
		var Value = This.ReadValue(FieldName);
		var Text = ModifyForBoolean && Value is bool Flag ? (Flag ? "Y" : "N") : ToText(Value, Trim || trimWhitespace);

		if (DiscardEmpty && string.IsNullOrWhiteSpace(Text))
		{
			Text = null;
		}

		return coalesce || !AllowNull || !allowDBNull ? Text ?? string.Empty : Text;
	}

	/// <summary>
	/// The value as text, as <see cref="TryParseString(DataReaderParserContext, string, bool, bool, bool, bool, bool, bool, bool)"/>
	/// reads it. Callers at other versions add these switches: with <paramref name="throwOnNull"/> a
	/// null value fails the row with <see cref="System.Data.SqlTypes.SqlNullValueException"/>; with
	/// <paramref name="Fallback"/> a null value gives empty text; with
	/// <paramref name="defaultIfColumnNotFound"/> a column that the result does not have gives null
	/// (empty text with <paramref name="Fallback"/>) instead of failing; with <paramref name="FilterInjection"/>
	/// the control characters that a text may carry into the records (all but tabs and line breaks)
	/// are taken out. It yields to that overload wherever both fit.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool Trim = false, bool coalesce = false, bool trimWhitespace = false, bool AllowNull = true, bool allowDBNull = true, bool DiscardEmpty = false, bool ModifyForBoolean = false, bool throwOnNull = false, bool Fallback = false, bool defaultIfColumnNotFound = false, bool FilterInjection = false)
	{
		if (defaultIfColumnNotFound && !This.ColumnNames.Contains(FieldName))
		{
			return Fallback || coalesce ? string.Empty : null;
		}

		if (throwOnNull && This.ReadValue(FieldName) is null)
		{
			throw new System.Data.SqlTypes.SqlNullValueException($"The column '{FieldName}' is null.");
		}

		var Text = TryParseString(This, FieldName, Trim, coalesce || Fallback, trimWhitespace, AllowNull, allowDBNull, DiscardEmpty, ModifyForBoolean);

		return FilterInjection && Text is not null ? string.Concat(Text.Where(x => !char.IsControl(x) || x is '\t' or '\r' or '\n')) : Text;
	}

	/// <summary>
	/// The value as text, for callers that name the empty-for-null switch <paramref name="notNull"/>:
	/// with it a null value gives empty text. It yields to the overloads above wherever they fit.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool Trim = false, bool notNull = false) => TryParseString(This, FieldName, Trim, coalesce: notNull);

	/// <summary>
	/// The value as text, for callers that name these switches: with <paramref name="NullIfEmptyOrWhiteSpace"/>
	/// a blank text gives null, as <c>DiscardEmpty</c> does; with <paramref name="AllowNullColumn"/> a
	/// column that the result does not have gives null instead of failing; with
	/// <paramref name="AllowEmptyString"/> false an empty text gives null. It yields to the overloads
	/// above wherever they fit.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool NullIfEmptyOrWhiteSpace = false, bool AllowNullColumn = false, bool? AllowEmptyString = null)
	{
		var Text = TryParseString(This, FieldName, DiscardEmpty: NullIfEmptyOrWhiteSpace, defaultIfColumnNotFound: AllowNullColumn);

		return AllowEmptyString == false && Text is "" ? null : Text;
	}

	/// <summary>
	/// The value as text, for callers that name their switches so: with <paramref name="required"/> a
	/// null value gives empty text; with <paramref name="TrimInput"/> the text is trimmed;
	/// <paramref name="throwOnMissing"/> keeps the default, under which a column that the result does
	/// not have fails the row. It yields to the overloads above wherever they fit.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool? required = null, bool? throwOnMissing = null, bool? TrimInput = null) => TryParseString(This, FieldName, Trim: TrimInput == true, coalesce: required == true);

	/// <summary>
	/// The value as text, for callers that name the trim switch <paramref name="TrimString"/>. It
	/// yields to the overloads above wherever they fit.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool TrimString) => TryParseString(This, FieldName, Trim: TrimString);

	/// <summary>
	/// The value as text, for callers that name these switches: with <paramref name="isName"/> the
	/// value is a name, read trimmed as <c>Trim</c> reads it; with <paramref name="AllowNullValue"/>
	/// false a null value gives empty text, as <c>AllowNull</c> does. It yields to the overloads above
	/// wherever they fit.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool isName = false, bool? AllowNullValue = true) => TryParseString(This, FieldName, Trim: isName, AllowNull: AllowNullValue ?? true);

	/// <summary>
	/// The value as text, for callers that name these switches: <paramref name="IsTrimmed"/> and
	/// <paramref name="trim"/> trim it as <c>Trim</c> does; with <paramref name="Mandatory"/> a null
	/// value fails the row, as <c>throwOnNull</c> does; with <paramref name="throwExceptions"/> false a
	/// column that the result does not have gives null instead of failing; an empty text gives null
	/// with <paramref name="NullOnEmpty"/> and a single space with <paramref name="singleWhitespaceIfEmpty"/>.
	/// It yields to the overloads above wherever they fit.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool IsTrimmed = false, bool Mandatory = false, bool throwExceptions = true, bool trim = false, bool NullOnEmpty = false, bool singleWhitespaceIfEmpty = false)
	{
		var Text = TryParseString(This, FieldName, Trim: IsTrimmed || trim, throwOnNull: Mandatory, defaultIfColumnNotFound: !throwExceptions);

		return Text?.Length == 0 && (NullOnEmpty || singleWhitespaceIfEmpty) ? (NullOnEmpty ? null : " ") : Text;
	}

	/// <summary>
	/// The value as text, for callers that name these switches: with <paramref name="Require"/> a
	/// null value gives empty text, as <c>coalesce</c> does; with <paramref name="optimizeForStorage"/>
	/// the text is interned, so that equal texts of many rows are held once. It yields to the
	/// overloads above wherever they fit.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool Trim = false, bool Require = false, bool optimizeForStorage = false)
	{
		var Text = TryParseString(This, FieldName, Trim, coalesce: Require);

		return optimizeForStorage && Text is not null ? string.Intern(Text) : Text;
	}

	/// <summary>
	/// The value as text, for callers that name the empty-for-null switch <paramref name="SafeNulls"/>:
	/// with it a null value gives empty text, as <c>coalesce</c> does; <paramref name="Trim"/> trims
	/// it. It yields to the overloads above wherever they fit.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool? SafeNulls, bool Trim = false) => TryParseString(This, FieldName, Trim, coalesce: SafeNulls == true);

	/// <summary>
	/// The value as text, for callers that name the switch <paramref name="TransformSpace"/>: with it
	/// the white space around the text is taken off and each run of white space inside it becomes one
	/// space. It yields to the overloads above wherever they fit.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool? TransformSpace)
	{
		var Text = TryParseString(This, FieldName, Trim: TransformSpace == true);

		return TransformSpace == true && Text is not null ? string.Join(' ', Text.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries)) : Text;
	}

	/// <summary>
	/// The value as text, for callers that name these switches: with <paramref name="NotEmpty"/> or
	/// <paramref name="nullWhenWhitespace"/> a blank text gives null, as <c>DiscardEmpty</c> does; with
	/// <paramref name="DropUnknownChar"/> the replacement character (U+FFFD) that stands for a character
	/// the source could not give is taken out. It yields to the overloads above wherever they fit.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool Trim = false, bool NotEmpty = false, bool DropUnknownChar = false, bool nullWhenWhitespace = false)
	{
		var Text = TryParseString(This, FieldName, Trim, DiscardEmpty: NotEmpty || nullWhenWhitespace);

		return DropUnknownChar && Text is not null ? Text.Replace("\uFFFD", string.Empty) : Text;
	}

	/// <summary>
	/// The value as text, for callers that name these switches: with <paramref name="notNullOrWhiteSpace"/>
	/// a text that is empty or only white space gives null, so a text comes back only where it has
	/// content, as <c>DiscardEmpty</c> does; <paramref name="preferStringComparison"/> asks for the
	/// column by its name, which this reader always does, so it keeps the default. It yields to the
	/// overloads above wherever they fit.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool? preferStringComparison = null, bool? notNullOrWhiteSpace = null) => TryParseString(This, FieldName, DiscardEmpty: notNullOrWhiteSpace == true);

	/// <summary>
	/// The value as text, for callers that name these switches: with <paramref name="AllowBlank"/> or
	/// <paramref name="safe"/> a null value gives empty text, as <c>coalesce</c> does;
	/// <paramref name="allowNull"/> keeps the default, under which a null value gives null;
	/// <paramref name="TrimWhitespace"/> trims it as <c>Trim</c> does; with <paramref name="NormalizeString"/>
	/// the white space around the text is taken off and each run of white space inside it becomes one
	/// space; with <paramref name="IgnoreEmpty"/> a blank text gives null, as <c>DiscardEmpty</c> does.
	/// It yields to the overloads above wherever they fit.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool Trim = false, bool AllowBlank = false, bool safe = false, bool? allowNull = true, bool TrimWhitespace = false, bool NormalizeString = false, bool IgnoreEmpty = false)
	{
		var Text = TryParseString(This, FieldName, Trim || TrimWhitespace || NormalizeString, coalesce: AllowBlank || safe, AllowNull: allowNull ?? true, DiscardEmpty: IgnoreEmpty);

		return NormalizeString && Text is not null ? string.Join(' ', Text.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries)) : Text;
	}

	/// <summary>
	/// The value as text, for callers that name these switches: with <paramref name="IsNullOrWhiteSpaceAsNull"/>
	/// a text that is empty or only white space gives null, as <c>DiscardEmpty</c> does; with
	/// <paramref name="IsOptional"/> a column that the result does not have gives null instead of
	/// failing the row; <paramref name="BreakIfInvalid"/> and <paramref name="ParseNullForDefault"/>
	/// keep the defaults, under which a missing column fails the row and a null value gives null; with
	/// <paramref name="ignoreWhiteSpaces"/> the white space around the text is taken off. It yields to
	/// the overloads above wherever they fit.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool? IsNullOrWhiteSpaceAsNull = null, bool? BreakIfInvalid = null, bool? ParseNullForDefault = null, bool? IsOptional = null, bool? ignoreWhiteSpaces = null)
		=> TryParseString(This, FieldName, Trim: ignoreWhiteSpaces == true, DiscardEmpty: IsNullOrWhiteSpaceAsNull == true, defaultIfColumnNotFound: IsOptional == true);

	/// <summary>
	/// The value as text, for callers that name the column <paramref name="element"/>. It yields to
	/// the overloads above wherever they fit.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static string? TryParseString(this DataReaderParserContext This, string element) => TryParseString(This, element, Trim: false);

	/// <inheritdoc cref="TryParseString(DataReaderParserContext, string, bool, bool, bool, bool, bool, bool, bool)"/>
	public static string? TryParseString(this DataReaderParserContext This, int Ordinal, bool Trim = false) => ToText(This.ReadValue(Ordinal), Trim);

	public static long TryParseLong(this DataReaderParserContext This, string FieldName) => Convert(This.ReadValue(FieldName), ToLong);

	public static long TryParseLong(this DataReaderParserContext This, int Ordinal) => Convert(This.ReadValue(Ordinal), ToLong);

	public static int TryParseInt(this DataReaderParserContext This, string FieldName) => Convert(This.ReadValue(FieldName), x => System.Convert.ToInt32(x, CultureInfo.InvariantCulture));

	public static decimal TryParseDecimal(this DataReaderParserContext This, string FieldName) => Convert(This.ReadValue(FieldName), ToDecimal);

	public static decimal TryParseDecimal(this DataReaderParserContext This, int Ordinal) => Convert(This.ReadValue(Ordinal), ToDecimal);

	/// <summary>
	/// The value as text, as <see cref="TryParseString(DataReaderParserContext, string, bool, bool, bool, bool, bool, bool, bool)"/>
	/// reads it, with null given as empty text.
	/// </summary>
	public static string TryParseText(this DataReaderParserContext This, string FieldName, bool Trim) => This.TryParseString(FieldName, Trim: Trim) ?? "";

	/// <summary>
	/// The column as a number, as <see cref="TryParseDouble(DataReaderParserContext, string)"/> reads it.
	/// </summary>
	public static double ParseDouble(this DataReaderParserContext This, string FieldName) => This.TryParseDouble(FieldName);

	public static double TryParseDouble(this DataReaderParserContext This, string FieldName) => Convert(This.ReadValue(FieldName), x => System.Convert.ToDouble(x, CultureInfo.InvariantCulture));

	/// <summary>
	/// The column's text, as <see cref="TryParseString(DataReaderParserContext, string, bool, bool, bool, bool, bool, bool, bool)"/>
	/// reads it (a value always converts to text, so nothing falls back to a default).
	/// </summary>
	public static string? ParseString(this DataReaderParserContext This, string FieldName) => This.TryParseString(FieldName);

	/// <summary>
	/// The column's text, as <see cref="ParseString(DataReaderParserContext, string)"/> reads it;
	/// <paramref name="Trim"/> strips the white space around it.
	/// </summary>
	public static string? ParseString(this DataReaderParserContext This, string FieldName, bool Trim) => This.TryParseString(FieldName, Trim);

	/// <summary>
	/// A bit or number is true when not zero; a text is read as true/false or as such a number.
	/// </summary>
	public static bool TryParseBool(this DataReaderParserContext This, string FieldName) => Convert(This.ReadValue(FieldName), ToBool);

	/// <inheritdoc cref="TryParseBool(DataReaderParserContext, string)"/>
	public static bool TryParseBool(this DataReaderParserContext This, int Ordinal) => Convert(This.ReadValue(Ordinal), ToBool);

	/// <summary>
	/// True when the text is Y (in any case, white space aside); a bit column keeps its value.
	/// </summary>
	public static bool TryParseBoolYN(this DataReaderParserContext This, string FieldName) => Convert(This.ReadValue(FieldName), x => x is bool Value ? Value : "Y".Equals(ToText(x, true), StringComparison.OrdinalIgnoreCase));

	public static DateTime TryParseDateTime(this DataReaderParserContext This, string FieldName) => Convert(This.ReadValue(FieldName), ToDateTime);

	public static DateTime TryParseDateTime(this DataReaderParserContext This, int Ordinal) => Convert(This.ReadValue(Ordinal), ToDateTime);

	public static DateOnly TryParseDateOnly(this DataReaderParserContext This, string FieldName) => Convert(This.ReadValue(FieldName), ToDateOnly);

	public static DateOnly TryParseDateOnly(this DataReaderParserContext This, int Ordinal) => Convert(This.ReadValue(Ordinal), ToDateOnly);

	/// <summary>
	/// The column's day, as TryParseDateOnly reads it, except that a value which is not a date throws
	/// instead of giving the default; a null value gives the default.
	/// </summary>
	public static DateOnly ParseDateOnly(this DataReaderParserContext This, string FieldName) => This.ReadValue(FieldName) is { } Value ? ToDateOnly(Value) : default;

	/// <summary>
	/// A date and time without an offset is taken as local time.
	/// </summary>
	public static DateTimeOffset TryParseDateTimeOffset(this DataReaderParserContext This, string FieldName) => Convert(This.ReadValue(FieldName), x => x switch
	{
		DateTimeOffset Value => Value,
		string Value => DateTimeOffset.Parse(Value, CultureInfo.InvariantCulture),
		_ => new DateTimeOffset(ToDateTime(x)),
	});

	/// <summary>
	/// Reads a uniqueidentifier, its text, or its 16 bytes.
	/// </summary>
	public static Guid TryParseGuid(this DataReaderParserContext This, string FieldName) => Convert(This.ReadValue(FieldName), x => x switch
	{
		Guid Value => Value,
		string Value => Guid.Parse(Value),
		byte[] Value => new Guid(Value),
		_ => throw new InvalidCastException(),
	});

	/// <summary>
	/// The value of a binary column; null for any other value.
	/// </summary>
	public static byte[]? TryParseBytes(this DataReaderParserContext This, string FieldName) => This.ReadValue(FieldName) as byte[];

	/// <inheritdoc cref="TryParseBytes(DataReaderParserContext, string)"/>
	public static byte[]? TryParseBytes(this DataReaderParserContext This, int Ordinal) => This.ReadValue(Ordinal) as byte[];

	/// <summary>
	/// The value of the column, with DBNull as null.
	/// </summary>
	static object? ReadValue(this DataReaderParserContext This, string FieldName)
	{
		// Checked here so a missing column fails the same way whatever the provider throws.
		if (!This.ColumnNames.Contains(FieldName))
		{
			throw new IndexOutOfRangeException($"The result has no column named '{FieldName}'.");
		}

		return This.DataReader[FieldName] is var Value and not DBNull ? Value : null;
	}

	/// <inheritdoc cref="ReadValue(DataReaderParserContext, string)"/>
	static object? ReadValue(this DataReaderParserContext This, int Ordinal) => This.DataReader.GetValue(Ordinal) is var Value and not DBNull ? Value : null;

	/// <summary>
	/// Converts a value that is not null; a null value, or one that does not convert, gives the default.
	/// </summary>
	static T Convert<T>(object? Value, Func<object, T> Converter) where T : struct
	{
		if (Value is null)
		{
			return default;
		}

		try
		{
			return Converter(Value);
		}
		catch (Exception Ex) when (Ex is FormatException or InvalidCastException or OverflowException or ArgumentException)
		{
			return default;
		}
	}

	static string? ToText(object? Value, bool Trim)
	{
		var Text = Value is null ? null : Value as string ?? System.Convert.ToString(Value, CultureInfo.InvariantCulture);
		return Trim ? Text?.Trim() : Text;
	}

	static long ToLong(object Value) => System.Convert.ToInt64(Value, CultureInfo.InvariantCulture);

	static decimal ToDecimal(object Value) => System.Convert.ToDecimal(Value, CultureInfo.InvariantCulture);

	static bool ToBool(object Value) => Value switch
	{
		string Text when bool.TryParse(Text, out var Result) => Result,
		string Text => ToLong(Text) != 0,
		_ => System.Convert.ToBoolean(Value, CultureInfo.InvariantCulture),
	};

	static DateTime ToDateTime(object Value) => Value switch
	{
		DateTime Result => Result,
		DateTimeOffset Result => Result.DateTime,
		DateOnly Result => Result.ToDateTime(TimeOnly.MinValue),
		_ => System.Convert.ToDateTime(Value, CultureInfo.InvariantCulture),
	};

	static DateOnly ToDateOnly(object Value) => Value is DateOnly Result ? Result : DateOnly.FromDateTime(ToDateTime(Value));
}
