using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.IManageWork;

public class ConfigEndpoint : Endpoint
{
	/// <summary>
	/// Gets the feature flags asynchronous using the specified Customer id.
	/// </summary>
	/// <param name="CustomerId">The customer id.</param>
	/// <param name="Token">The token.</param>
	/// <returns>An ImmutableDictionary&lt;string, bool&gt;.</returns>
	public async Task<ImmutableDictionary<string, bool>> GetFeatureFlagsAsync(long CustomerId, CancellationToken Token = default)
	{
		var uri = WorkOrWebUri($"customers/{CustomerId}/feature_flags");
		// A missing reply becomes an empty map, and keys are rebuilt to compare ignoring case;
		// keys differing only by case make ToImmutableDictionary throw.
		return (await GetItemAsync<ImmutableDictionary<string, bool>>(ApiClient.DefaultSender, uri, Token))
			.EmptyIfNull()
			.ToImmutableDictionary(x => x.Key, x => x.Value, StringComparer.InvariantCultureIgnoreCase);
	}
}
