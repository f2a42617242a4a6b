/*
 * Lists all user categories with one call on the user categories path.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public class UserCategoryEndpoint
	: ListAllEndpoint<UserCategoryJson>
{
	public override Task<ImmutableArray<UserCategoryJson>> ListAsync(CancellationToken Token = default) => GetJsonListAsync<UserCategoryJson>($@"/user_categories", Token);
}
