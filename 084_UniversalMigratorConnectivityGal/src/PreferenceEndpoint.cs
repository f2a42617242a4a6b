using System.Text.Json;


#pragma warning disable XS9030

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>Endpoint for processing Preference.</summary>
public class PreferenceEndpoint : Endpoint
{
	/// <summary>Gets all the preferences.</summary>
	/// <param name="Token">Cancellation token for this operation.</param>
	public Task<AllPreferencesJson> GetAllAsync(CancellationToken Token = default)
		=> GetJsonAsync<AllPreferencesJson>(PreferenceAllPath, Token);
}
