namespace UniversalMigrator.Connectivity.Lawcus;

public class UserDataEndpoint
	: Endpoint<UserDataJson>
{
	/// <summary>
	/// The result is a single object, not a list.
	/// </summary>
	public async Task<UserDataJson?> GetAsync(CancellationToken Token = default) => await GetJsonAsync<UserDataJson>($@"/user-data", Token);
}
