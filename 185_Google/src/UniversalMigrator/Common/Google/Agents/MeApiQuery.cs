/*
 * Yields at most one MeJson, fetched through the client's MeItem, and nothing when that fetch
 * returns null.
 */
using System.Collections.Generic;
using UniversalMigrator.Connectivity.Google;

namespace UniversalMigrator.Common.Google.Agents;

public class MeApiQuery : ApiQuery<MeJson>
{
	protected override async IAsyncEnumerable<MeJson> GetValuesAsync(UniversalMigrator.Connectivity.Google.ApiClient ApiClient, CancellationToken Token)
	{
		if ((await ApiClient.MeItem.GetAsync(Token)) is { } Me)
			yield return Me;
	}
}
