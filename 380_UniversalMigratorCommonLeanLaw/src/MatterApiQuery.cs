/*
 * Turns each cached matter summary into a full matter record fetched from the API, streaming the
 * results asynchronously.
 */
namespace UniversalMigrator.Common.LeanLaw;

using Agents;
using Connectivity.LeanLaw;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

public class MatterApiQuery : ApiQuery<MatterJson>
{
	public required MatterSummaryApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<MatterJson> GetValuesAsync( ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token = default )
	{
		// One request is made per summary Id, with concurrency capped through
		// AgentConcurrency.WebRequests, and matters that come back null are dropped.
		var results = Cache.SafeValues.ToAsyncEnumerable().ConvertAsync(x => ApiClient.Matters.GetAsync(x.Id, Token), () => AgentConcurrency.WebRequests)
			.WhereIsNotNull()
			.DefaultAwait()
			;
		await foreach (var result in results)
			yield return result;
	}
}
