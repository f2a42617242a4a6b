/*
 * Marks list endpoints that page by cursor, and lets a caller walk every page with one query. The
 * two-parameter class fixes the response type to CursorResponseJson. GetQuery returns a
 * LinearCursorWalker whose page callback joins the caller's filters with the current page size and
 * cursor. The callback fetches that page and hands back its data and next cursor.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Cal;

/// <summary>
/// https://www.clio.com/developers/api-reference/#cursorbased_pagination
/// </summary>
public abstract class CursorResponseEndpoint<TId, TJson> : CursorResponseEndpoint<TId, TJson, CursorResponseJson<TJson>>
	where TJson : JsonBase<TId>
{
}

/// <summary>
/// https://www.clio.com/developers/api-reference/#cursorbased_pagination
/// </summary>
public abstract class CursorResponseEndpoint<TId, TJson, TResponseJson> : ListResponseEndpoint<TId, TJson, TResponseJson>
	where TJson : JsonBase<TId>
	where TResponseJson : CursorResponseJson<TJson>
{
}

public static class CursorResponseEndpointExtensions
{
	/// <summary>
	/// https://www.clio.com/developers/api-reference/#cursorbased_pagination
	/// </summary>
	public static LinearCursorWalker<TId, TJson> GetQuery<TId, TJson, TResponseJson>(this CursorResponseEndpoint<TId, TJson, TResponseJson> This, IArgRequest? Request = null)
		where TJson : JsonBase<TId>
		where TResponseJson : CursorResponseJson<TJson>
	{
		// A null request becomes ArgRequests.None(), so the And below always has a base request to
		// combine.
		Request ??= ArgRequests.None();
		return new()
		{
			PageSize = ApiLimits.PageSize,
			GetPageAsync = async (GetCursorRequest<string?> x) =>
			{
				// The limit and cursor come from the walker for each call, while the caller's
				// filters stay the same on every page.
				var queryRequest = ArgRequests.And(
					Request,
					ArgRequests.Limit(x.PageSize),
					ArgRequests.Cursor(x.Page));
				var json = await This.GetPageAsync(queryRequest, x.Token).DefaultAwait();
				// A null page reply leaves both Values and Next null.
				return new GetCursorResponse<string, TJson>
				{
					Values = json?.Data,
					Next = json?.Pagination?.NextCursor
				};
			}
		};
	}
}
