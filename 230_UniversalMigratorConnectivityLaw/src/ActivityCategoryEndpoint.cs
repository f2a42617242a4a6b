/*
 * Lists every activity category with one GET; a null reply becomes an empty array.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public class ActivityCategoryEndpoint
	: ListAllEndpoint<ActivityCategoryJson>
{
	public override Task<ImmutableArray<ActivityCategoryJson>> ListAsync(CancellationToken Token = default)
		=> GetJsonListAsync<ActivityCategoryJson>("/api/integration/v6.3/activitycategory/listall", Token);
}
