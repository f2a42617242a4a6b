using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

/// <summary>
/// The firm's one staff response (current and former users and their people), read once.
/// </summary>
public class GetStaffApiCache : ValueApiCache<GetStaffResponseJson>
{
	protected override Task<GetStaffResponseJson> GetValueAsync(ApiClient ApiClient) => ApiClient.User.GetStaffAsync();
}
