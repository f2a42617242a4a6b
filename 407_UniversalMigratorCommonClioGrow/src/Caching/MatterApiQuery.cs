/*
 * Fetches the full matter for each cached matter entry by its slug and yields those the API
 * returned.
 */
namespace UniversalMigrator.Common.ClioGrow.Caching;

using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Common;
using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.ClioGrow;

public class MatterApiQuery : ApiQuery<MatterJson>
{
	public required MatterIdApiCache Cache
	{
		protected get; init;
	}

	protected override async IAsyncEnumerable<MatterJson> GetValuesAsync(ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
	{
		// Slugs go in descending order, requests share the web-request concurrency limit, null
		// responses are dropped, and only the list-gathering step receives Token.
		await foreach(var Value in Cache
			.SafeValues
			.OrderByDescending(x => x.Slug)
			.ToAsyncEnumerable()
			.ConvertAsync(x => ApiClient.Matter.GetAsync(x.Slug), () => UniversalMigrator.Agents.AgentConcurrency.WebRequests, default)
			.WhereIsNotNull()
			.ToQuickListAsync(Token)
			.DefaultAwait())
		{
			yield return Value;
		}
	}
}
