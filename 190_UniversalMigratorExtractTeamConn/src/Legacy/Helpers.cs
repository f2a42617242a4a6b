using System.Dynamic;

namespace UniversalMigrator.Extract.TeamConnect.Legacy;

/// <summary>
/// Readers that name their column with a lambda, x =&gt; x.Column: the member that the lambda reads
/// is the column's name, as written. They hand on to the readers that take the name.
/// </summary>
internal static partial class Helpers
{
	/// <summary>
	/// The name of the member that the lambda reads, e.g. "Date_Added" for x =&gt; x.Date_Added.
	/// </summary>
	private static string ColumnName(Func<dynamic, object?> Column) => (string)Column(new ColumnNameRecorder())!;

	/// <summary>
	/// Answers every member read with the member's name.
	/// </summary>
	private sealed class ColumnNameRecorder : DynamicObject
	{
		public override bool TryGetMember(GetMemberBinder Binder, out object? Result)
		{
			Result = Binder.Name;
			return true;
		}
	}

	public static long Id(this DataReaderParserContext This, Func<dynamic, object?> Column) => This.Id(ColumnName(Column));

	public static long VersionId(this DataReaderParserContext This, Func<dynamic, object?> Column) => This.VersionId(ColumnName(Column));

	public static long? ContactId(this DataReaderParserContext This, Func<dynamic, object?> Column) => This.ContactId(ColumnName(Column));

	public static long? Category_Id(this DataReaderParserContext This, Func<dynamic, object?> Column) => This.Category_Id(ColumnName(Column));

	public static long? DocumentFolder_Id(this DataReaderParserContext This, Func<dynamic, object?> Column) => This.DocumentFolder_Id(ColumnName(Column));

	public static long? Note_Id(this DataReaderParserContext This, Func<dynamic, object?> Column) => This.Note_Id(ColumnName(Column));

	public static long? Project_Id(this DataReaderParserContext This, Func<dynamic, object?> Column) => This.Project_Id(ColumnName(Column));

	public static bool IsActive(this DataReaderParserContext This, Func<dynamic, object?> Column) => This.IsActive(ColumnName(Column));

	public static DateTime? Created_At(this DataReaderParserContext This, Func<dynamic, object?> Column) => This.Created_At(ColumnName(Column));

	public static long? Created_By_Id(this DataReaderParserContext This, Func<dynamic, object?> Column) => This.Created_By_Id(ColumnName(Column));

	public static long? Created_OnBehalfOf_Id(this DataReaderParserContext This, Func<dynamic, object?> Column) => This.Created_OnBehalfOf_Id(ColumnName(Column));

	public static DateTime? Updated_At(this DataReaderParserContext This, Func<dynamic, object?> Column) => This.Updated_At(ColumnName(Column));

	public static string? TryParseString(this DataReaderParserContext This, Func<dynamic, object?> Column) => This.TryParseString(ColumnName(Column));

	public static long TryParseLong(this DataReaderParserContext This, Func<dynamic, object?> Column) => This.TryParseLong(ColumnName(Column));

	public static bool TryParseBool(this DataReaderParserContext This, Func<dynamic, object?> Column) => This.TryParseBool(ColumnName(Column));

	public static DateTime TryParseDateTime(this DataReaderParserContext This, Func<dynamic, object?> Column) => This.TryParseDateTime(ColumnName(Column));

	public static decimal TryParseDecimal(this DataReaderParserContext This, Func<dynamic, object?> Column) => This.TryParseDecimal(ColumnName(Column));

	/// <summary>
	/// The column's hours, a number with a fraction (1.5 for an hour and a half).
	/// </summary>
	public static TimeSpan TryParseTimeSpan(this DataReaderParserContext This, Func<dynamic, object?> Column) => This.TryParseTimeSpan(ColumnName(Column), TimeSpanFormat.Hours_Fraction);

	/// <summary>
	/// The column's text, as the base reader gives it; <paramref name="IsNameValidationNecessary"/>
	/// false lets a column that the result does not have give null instead of failing the row.
	/// </summary>
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool Trim = false, bool IsNameValidationNecessary = true) => IsNameValidationNecessary || This.ColumnNames.Contains(FieldName) ? IDataReaderParserContextExtensionsSafe.TryParseString(This, FieldName, Trim) : null;
}
