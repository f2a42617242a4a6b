using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LegalServer;

/// <summary>
/// Represents a typed page response for Legal Server API calls.
/// </summary>
/// <typeparam name="T">The type of the records in the page.</typeparam>
public record GetPageResponseJson<T> : GetPageResponseJson
{
	/// <summary>
	/// Gets the records of the page.
	/// </summary>
	public ImmutableArray<T>? Data { get; init; }

	/// <summary>
	/// Builds the debugger display information.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Adds nothing beyond the base display, so the record count is not shown.
		return base.GetDebuggerDisplayBuilder(Builder);
	}
}

/// <summary>
/// Represents a non-typed page response for Legal Server API calls.
/// Contains pagination metadata.
/// </summary>
public record GetPageResponseJson : JsonRecord
{
	/// <summary>
	/// Gets the current page number.
	/// </summary>
	public long Page_Number { get; init; }

	/// <summary>
	/// Gets the number of records per page.
	/// </summary>
	public long Page_Size { get; init; }

	/// <summary>
	/// Gets the total number of pages available.
	/// </summary>
	public long Total_Number_Of_Pages { get; init; }

	/// <summary>
	/// Gets the total number of records across all pages.
	/// </summary>
	public long Total_Records { get; init; }

	/// <summary>
	/// Adds debugger display information including the page number.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Only the page number is shown in the debugger, not the page size or totals.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddExpression(Page_Number, "page_number");
	}
}
