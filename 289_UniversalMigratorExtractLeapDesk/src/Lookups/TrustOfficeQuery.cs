/*
 * Calls the trust office endpoint once for each of the four combinations of the two flags, in a
 * fixed order, and yields every response that is not null. PaymentTypeCache reads its payment
 * types from these results.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
internal class TrustOfficeQuery : ApiQuery<TrustOfficeJson>
{
	public required ILogger Logger { protected get; init; }

	protected override async IAsyncEnumerable<TrustOfficeJson> GetValuesAsync(IApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
	{
		// The order is (false,false), (false,true), (true,false), (true,true). Requests run one
		// after another.
		var valid = new[]
		{
			(false, false),
			(false, true),
			(true, false),
			(true, true)
		};
		foreach (var (useTrustOfficeGuid, useCurrentUser) in valid)
		{
			var r = await ApiClient.TrustOffice.GetAsync(useTrustOfficeGuid, useCurrentUser, Token);
			// A null response skips only that combination, so the remaining combinations are still
			// requested.
			if (r is null)
			{
				continue;
			}
			yield return r;
		}
	}

}
