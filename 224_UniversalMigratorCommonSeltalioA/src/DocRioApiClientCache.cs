using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio;

namespace UniversalMigrator.Common.Seltalio.Agents;

/// <summary>
/// The client of the document service, signed in once with the default client's access token and
/// the document service key; null when no key is given, no client is signed in, or the service
/// turns the pair down.
/// </summary>
public class DocRioApiClientCache : AsyncValue<UniversalMigrator.Connectivity.DocRio.ApiClient?>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	public required Authorization_DocRioApiKey Authorization_DocRioApiKey { protected get; init; }

	protected override async Task<UniversalMigrator.Connectivity.DocRio.ApiClient?> GetValueAsync()
	{
		UniversalMigrator.Connectivity.DocRio.ApiClient? ret = null;
		if (Authorization_DocRioApiKey.TryGetValue() is { } ApiKey && ApiKey.IsNotBlank() &&
			ApiClients.DefaultClient?.AccessToken?.ApiToken is { } AccessToken && AccessToken.IsNotBlank())
		{
			ret = await UniversalMigrator.Connectivity.DocRio.ApiClient.FromTokenAsync(AccessToken, ApiKey).DefaultAwait();
		}
		return ret;
	}
}
