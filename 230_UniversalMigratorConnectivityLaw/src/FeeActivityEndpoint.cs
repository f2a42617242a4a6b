/*
 * Lists all activities of the fee kind through the activity search with filter[only]=fee.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public class FeeActivityEndpoint
	: ListAllEndpoint<FeeActivityJson>
{
	public override Task<ImmutableArray<FeeActivityJson>> ListAsync(CancellationToken Token = default) => GetJsonListAsync<FeeActivityJson>($@"/activities/search?filter[only]=fee", Token);
}
