/*
 * Runs the query language against a realm's query URI and pages through the results. A query is
 * "select * from" plus the type's resource name from EndpointUris, followed by the optional where
 * text on its own line and then a paging line. The query is posted as the request body with an
 * octet content type. Each page returns the response items of type T.
 */
using UniversalMigrator.Connectivity.Quickbooks.Common;
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Serilog;
namespace UniversalMigrator.Connectivity.Quickbooks;

public class QueryEndpoint : Endpoint
{
	/// <summary>
	/// Each page is fetched on demand; page 2 with size 100 sends startposition 201 maxresults 100.
	/// </summary>
	public ConcurrentPageWalker<T> FilterAsync<T>(string? Where = null, ImmutableArray<(string Name, string Value)>? QueryArgs = null)
	{
		var Query = GetWhereFragment<T>(Where);

		var Result = new ConcurrentPageWalker<string, T>();

		// Runs once for each requested page; the walker supplies the page number, page size and
		// token, and an error response throws.
		Result.GetPageAsync = async x =>
		{
			var Response = await GetPageResponseAsync(Query, x.Page * x.PageSize, x.PageSize, QueryArgs, x.Token);

			Response.ThrowOnError();

			var Values = Response.AsEnumerable().OfType<T>().ToImmutableArray();

			return new GetPageResponse<T> { Values = Values };
		};

		return Result;
	}

	/// <summary>
	/// Where is appended as it stands, so it must hold the whole clause, for example "where Active
	/// = true"; a blank Where leaves just the select.
	/// </summary>
	private string GetWhereFragment<T>(string? Where) =>
		new[] { GetSelectFragment<T>(), Where }.WhereIsNotBlank().JoinLine();

	private string GetSelectFragment<T>()
	{
		var Table = EndpointUris.ForType<T>();

		return "select * from " + Table;
	}

	/// <summary>
	/// Skip counts from zero but startposition counts from one, so Skip 0 and Take 50 give
	/// "startposition 1 maxresults 50".
	/// </summary>
	private string GetPageFragment(long Skip, long Take) =>
		$"startposition {Skip + 1} maxresults {Take}";

	public async Task<QueryResponseJson?> GetPageResponseAsync(string Query, long Skip, long Take, ImmutableArray<(string Name, string Value)>? QueryArgs = null, CancellationToken Token = default)
	{
		QueryResponseJson? Response = null;

		// A blank query sends nothing and returns null.
		if (Query.IsNotBlank())
		{
			var Actual = new[] { Query, GetPageFragment(Skip, Take) }.JoinLine();

			Response = await GetFilterResponseAsync(Actual, QueryArgs, Token);
		}

		return Response;
	}

	public async Task<QueryResponseJson?> GetFilterResponseAsync(string Query, ImmutableArray<(string Name, string Value)>? QueryArgs = null, CancellationToken Token = default)
	{
		QueryResponseJson? Response = null;

		if (Query.IsNotBlank())
		{
			// The query args become part of the query URI, which is how the invoice minorversion
			// reaches list queries.
			var Uri = ApiClient.Shard.ApiHost.RealmUri(ApiClient.RealmId, "query", QueryArgs);

			var Builder =
				ApiClient.DefaultBuilder
					.HttpPost()
					.Uri(Uri)
					.StringContent(Query)
					.ContentType(HttpContentTypes.ApplicationOctet);

			Response = await AcceptJsonAsync<QueryResponseJson>(Builder, Token);
		}

		return Response;
	}
}
