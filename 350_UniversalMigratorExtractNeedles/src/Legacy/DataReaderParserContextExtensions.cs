using System.Linq.Expressions;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Needles.Legacy;

/// <summary>
/// Readers that the Needles rows use: an item id with its location, and columns named after a
/// member of the row.
/// </summary>
internal static class DataReaderParserContextExtensions
{
	/// <summary>
	/// The id and location of an item read from two columns; null where the id is zero or missing,
	/// so a row without a link gives no pair.
	/// </summary>
	public static (long Id, long Location)? TryParseIdLocation(this DataReaderParserContext Context, string IdColumn, string LocationColumn) =>
		Context.TryParseLong(IdColumn).ZeroIsNull() is { } Id ? (Id, Context.TryParseLong(LocationColumn)) : null;

	/// <summary>
	/// The member's value as a number, from the column that bears the member's name.
	/// </summary>
	public static long TryParseLong<T>(this DataReaderParserContext Context, Expression<Func<T, object?>> Member) =>
		Context.TryParseLong(ColumnOf(Member));

	/// <summary>
	/// The member's group and id, from the column that the query names by the member less its Id
	/// suffix (Tab for TabId) and the one that adds the group to it; null where the id is zero or
	/// missing.
	/// </summary>
	public static (long GroupId, long Id)? TryParseIdLocation<T>(this DataReaderParserContext Context, Expression<Func<T, object?>> Member)
	{
		var Column = ColumnOf(Member)[..^2];

		// The query selects no group column, so the group is read only where the result has one.
		return Context.TryParseLong(Column).ZeroIsNull() is { } Id ? (Context.ColumnNames.Contains(Column + "_Group") ? Context.TryParseLong(Column + "_Group") : 0, Id) : null;
	}

	/// <summary>
	/// The value as text, with empty text for a null value, so that it can be compared at once.
	/// </summary>
	public static string TryParseText(this DataReaderParserContext Context, string FieldName) =>
		Context.TryParseString(FieldName) ?? string.Empty;

	static string ColumnOf<T>(Expression<Func<T, object?>> Member) => Member.Body switch
	{
		UnaryExpression { Operand: MemberExpression Inner } => Inner.Member.Name,
		MemberExpression Outer => Outer.Member.Name,
		_ => throw new ArgumentException("The expression names no member.", nameof(Member)),
	};
}
