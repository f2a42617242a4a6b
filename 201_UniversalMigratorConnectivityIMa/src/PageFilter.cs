using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
/// Zero-based page number plus page size; ToSkipFilter relies on the page being zero-based.
/// </summary>
public record PageFilter : DisplayRecord
{
	/// <summary>
	/// Gets the <see cref="Page"/> property
	/// <para>
	/// Gets the page.
	/// </para>
	/// </summary>
	public required long Page { get; init; }

	/// <summary>
	/// Gets the <see cref="PageSize"/> property
	/// <para>
	/// Gets the page size.
	/// </para>
	/// </summary>
    public required long PageSize { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(Page).Postfix.AddExpression(PageSize);
	}
}

/// <summary>
/// Extension methods for page filters.
/// </summary>
public static class PageFilterExtensions
{
    /// <summary>
    /// Converts the page request to a page filter.
    /// </summary>
    /// <param name="This">The this record instance.</param>
    /// <returns>The result value.</returns>
    public static PageFilter ToPageFilter(this GetPageRequest<int> This)
	{
		return new PageFilter()
		{
			Page = This.Page,
			PageSize = This.PageSize
		};
	}

    /// <summary>
    /// Converts the page filter to a skip/take filter explicitly calculating offset.
    /// </summary>
    /// <param name="This">The this record instance.</param>
    /// <returns>The result value.</returns>
    public static SkipFilter ToSkipFilter(this PageFilter This)
	{
		// Offset is Page times PageSize: page 2 with size 50 gives skip 100, take 50. Very large
		// values can overflow the long product.
		var skip = This.PageSize;
		return new SkipFilter
		{
			Skip = This.Page * skip,
			Take = skip
		};
	}
}
