/*
 * Pages through a table by keyset. Each page's query asks for up to Take rows after the largest Id
 * seen so far, and the walker carries that Id as text in the page token to the next call.
 */
using System;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LandeDex;

public abstract class TableEndpointBase<T> : Endpoint
{
	/// <summary>
	/// Derived classes build the query text here. LastId is null only for the first page.
	/// </summary>
	protected abstract string GetNextQuery(long Take, long? LastId);

	public LinearCursorWalker<T> GetCursorAsync(String FirmCode)
	{
		var by = new LinearCursorWalker<long, T>() { PageSize = 1000, GetPageAsync = async x => {
			ImmutableArray<T>? Data = default;
			if (x.PageIndex == 0) {
				Data = await GetPageAsync(FirmCode, x.PageSize, null, x.Token).DefaultAwait();
			}
			else if (x.Page.Parse().AsLong().TryGetValue(out var LastId)) {
				Data = await GetPageAsync(FirmCode, x.PageSize, LastId, x.Token).DefaultAwait();
			}
			var Next = Data.EmptyIfNull().OfType<IHasId<long>>().Select(x => x.Id).AsNullable().Max();
			return new ( ) { Values = Data, More = Data?.Any(), Next = $"{Next}" };
		} };
		return by;
	}
	async Task<ImmutableArray<T>?> GetPageAsync(string FirmCode, long Take, long? LastId, CancellationToken Token)
	{
		var Query = GetNextQuery(Take, LastId);
		var Result = await ApiClient.Query.ExecuteReaderAsync<T>(FirmCode, Query, Token).DefaultAwait();
		return Result?.Results;
	}
}
