using CYNOVIA.Clio.Caching;
using UniversalMigrator.Common.Clio.Agents;

namespace UniversalMigrator.Inject.IxroNo.Clio.Agents.Injectors;

/// <summary>
/// A class that fetches basic information which is common to all inject agents.
/// </summary>
internal abstract class ApiClientSynchronizer : AsyncInitializer
{
	public required ApiClientInfoResults ApiClients { protected get; init; }
	
	protected override async Task InitializeAsync ()
	{
		// The base initialization runs first so derived setup sees it complete.
		await base.InitializeAsync ();

		// With no default client, the client-specific setup is skipped rather than failing.
		if (ApiClients.DefaultClient is { } ApiClient)
		{
			await InitializeAsync (ApiClient);
		}
	}
	
	protected abstract Task InitializeAsync (CachedApiClient ApiClient);
}
