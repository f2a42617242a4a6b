/*
 * Lists all activities of the time kind through the activity search with filter[only]=time.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public class TimeActivityEndpoint
	: ListAllEndpoint<TimeActivityJson>
{
	public override Task<ImmutableArray<TimeActivityJson>> ListAsync(CancellationToken Token = default) => GetJsonListAsync<TimeActivityJson>($@"/activities/search?filter[only]=time", Token);
}
