/*
 * Loads the account's features, keyed by each feature's Page value. Once the base load is done, it
 * records whether billing and accounting are present.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

using UniversalMigrator.Connectivity.FirmCentral;

internal partial class FeatureApiCache : ApiCache<FeatureJson, string>
{
	public bool HasFeature_Billing { get; private set; }
	public bool HasFeature_Accounting { get; private set; }

	protected override async Task InitializeAsync()
	{
		// The base load has to finish first, because both flags are read from ById.
		await base.InitializeAsync();
		HasFeature_Billing = ById.ContainsKey(BILLING);
		HasFeature_Accounting = ById.ContainsKey(ACCOUNTING);
	}

	protected override IAsyncEnumerable<FeatureJson> GetValuesAsync(ApiClient ApiClient)
	{
		return ApiClient.Features.ListAsync(
			CancellationToken.None);
	}

	protected override string GetId(FeatureJson Input)
	{
		return Input.Page;
	}
}
