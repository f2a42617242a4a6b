using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
/// Lists captions for one library of a customer, using offset paging on the notices resource.
/// </summary>
public class CaptionEndpoint : Endpoint
{
	/// <summary>
	/// Gets the query using the specified Customer id.
	/// </summary>
	/// <param name="CustomerId">The customer id.</param>
	/// <param name="Library">The library.</param>
	/// <returns>A <see cref="CaptionListQuery"/> object.</returns>
	public CaptionListQuery GetQuery(long CustomerId, string Library)
	{
		return new CaptionListQuery()
		{
			Endpoint = this,
			CustomerId = CustomerId,
			Library = Library
		};
	}

	/// <summary>
	/// Gets the page asynchronous using the specified Input.
	/// </summary>
	/// <param name="Input">The input.</param>
	/// <param name="Filter">The filter.</param>
	/// <param name="Token">The token.</param>
	/// <returns>The captions of the page.</returns>
	internal Task<ImmutableArray<CaptionJson>> GetPageAsync(CaptionListQuery Input, PageFilter Filter, CancellationToken Token)
	{
		// Page-based paging is converted to offset paging because the service accepts only offset
		// and limit.
		var skip = Filter.ToSkipFilter();
		return GetPageAsync(Input, skip, Token);
	}

	/// <summary>
	/// Gets the page asynchronous using the specified Input.
	/// </summary>
	/// <param name="Input">The input.</param>
	/// <param name="Filter">The filter.</param>
	/// <param name="Token">The token.</param>
	/// <returns>The captions of the page.</returns>
	internal Task<ImmutableArray<CaptionJson>> GetPageAsync(CaptionListQuery Input, SkipFilter Filter, CancellationToken Token)
	{
		var q = new (string Name, string Value)[]
		{
			("all_locale_changes", $"{(int?)Input.Locale}"),
			("offset", ArgRequests.GetOffset(Filter.Skip)),
			("limit", ArgRequests.GetLimit(Filter.Take)),
			("total", Total(Filter.Skip))
		};
		var uri = WorkOrWebUri($"customers/{Input.CustomerId}/libraries/{Input.Library}/notices", q);
		return GetListAsync<CaptionJson>(ApiClient.DefaultSender, uri, Token);
	}
}
