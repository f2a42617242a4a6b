/*
 * Retrieves the NetDocuments link for each cached matter, but only if at least one cached user has
 * NetDocuments enabled; otherwise the result is empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

public class NdLinkApiQuery : ApiQuery<NdLinkJson>
{
	public required MatterSummaryApiCache Cache { get; init; }
	public required UserDetailApiCache Users { get; init; }

	protected override IAsyncEnumerable<NdLinkJson> GetValuesAsync(
		ApiClient ApiClient,
		CancellationToken Token)
	{
		var result = AsyncEnumerable.Empty<NdLinkJson>();
		if (Users.Values.Any(x => x.NetDocumentsEnabled ?? false))
		{
			// Runs calls concurrently up to the web request limit; matters without a link (null)
			// are filtered out.
			result = Cache.Values.ToAsyncEnumerable().ConvertAsync(
					x => ApiClient.ExternalDms.GetNdLinkAsync(x.MatterId, Token),
					() => AgentConcurrency.WebRequests)
				.WhereIsNotNull();
		}
		return result;
	}
}
