using System.Linq.Expressions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

/// <summary>
/// The column aliases that the note queries select, one member each: a parser names a column by
/// selecting its member, and the member's name is the column's name.
/// </summary>
internal sealed class QueryColumns
{
	public object? AmountDemanded { get; }
	public object? CaseId { get; }
	public object? CompanyId { get; }
	public object? CreatedBy { get; }
	public object? CreationDate { get; }
	public object? Deleted { get; }
	public object? Description { get; }
	public object? Id { get; }
	public object? ModifiedDate { get; }
	public object? ModifiedTime { get; }
	public object? Name { get; }
	public object? Priority { get; }
	public object? StandardText { get; }
	public object? TypeId { get; }
}

/// <summary>
/// Reads a column that a selector of <see cref="QueryColumns"/> names, as the column-name readers
/// read it.
/// </summary>
internal static class __DataReaderColumnSelectors
{
	private static string Column(Expression<Func<QueryColumns, object?>> Selector)
		=> Selector.Body is MemberExpression Member
			? Member.Member.Name
			: throw new ArgumentException($"{Selector} selects no column.", nameof(Selector));

	public static long TryParseLong(this DataReaderParserContext This, Expression<Func<QueryColumns, object?>> Selector)
		=> This.TryParseLong(Column(Selector));

	public static decimal TryParseDecimal(this DataReaderParserContext This, Expression<Func<QueryColumns, object?>> Selector)
		=> This.TryParseDecimal(Column(Selector));

	public static bool TryParseBool(this DataReaderParserContext This, Expression<Func<QueryColumns, object?>> Selector)
		=> This.TryParseBool(Column(Selector));

	public static string? TryParseString(this DataReaderParserContext This, Expression<Func<QueryColumns, object?>> Selector, bool Trim)
		=> This.TryParseString(Column(Selector), Trim);

	public static DateOnly? TryParseCustomDate(this DataReaderParserContext This, Expression<Func<QueryColumns, object?>> Selector)
		=> This.TryParseCustomDate(Column(Selector));

	public static DateTime? TryParseCustomDateTime(this DataReaderParserContext This, Expression<Func<QueryColumns, object?>> DateSelector, Expression<Func<QueryColumns, object?>> TimeSelector)
		=> This.TryParseCustomDateTime(Column(DateSelector), Column(TimeSelector));
}
