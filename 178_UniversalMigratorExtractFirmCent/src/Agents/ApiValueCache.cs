using UniversalMigrator.Agents;
using UniversalMigrator.Common.FirmCentral.Agents;
using UniversalMigrator.Connectivity.FirmCentral;

namespace UniversalMigrator.Extract.FirmCentral.Agents;
/// <summary>
/// An abstract base class for caches that store a JSON value from an API.
/// </summary>
/// <typeparam name="TJson">The JSON type of the API value.</typeparam>
internal abstract class ApiValueCache<TJson> : AsyncValue<TJson>
{
	protected abstract Task<TJson> GetValueAsync(
		ApiClient ApiClient);

	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override async Task<TJson?> GetValueAsync()
	{
		TJson? Value = default;
		// With no default client the cached value stays default, so callers must handle null.
		if (ApiClients.DefaultClient is { } ApiClient)
		{
			Value = await GetValueAsync(ApiClient).DefaultAwait();
		}
		return Value;
	}
}
