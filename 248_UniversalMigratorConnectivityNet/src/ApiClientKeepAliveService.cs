/*
 * Keeps the API session active by requesting the current user each time the base service calls
 * KeepAliveAsync.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

internal class ApiClientKeepAliveService(ApiClient ApiClient) : KeepAliveService<ApiClient>(ApiClient)
{
	protected override
		async
		Task
		KeepAliveAsync(
			ApiClient ApiClient)
	{
		await ApiClient.User.GetCurrentUserAsync();
	}
}
