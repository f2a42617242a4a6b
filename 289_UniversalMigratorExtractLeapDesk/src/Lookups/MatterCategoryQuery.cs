/*
 * Fetches matter categories from the API's design-token package and yields them one at a time.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterCategories;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class MatterCategoryQuery
	: ApiQuery<MatterCategory>
{
	protected override async IAsyncEnumerable<MatterCategory> GetValuesAsync(IApiClient ApiClient, CancellationToken Token)
	{
		// A null package result becomes an empty sequence, so nothing is yielded.
		var Values = 
			(await ApiClient.DesignTokens.GetMatterCategoryPackageAsync(Token).DefaultAwait())
			.EmptyIfNull();

		foreach(var Value in Values)
			yield return Value;
	}
}
