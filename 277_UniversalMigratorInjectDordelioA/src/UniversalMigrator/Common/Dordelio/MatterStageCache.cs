using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Inject.Dordelio.Agents;

namespace UniversalMigrator.Common.Dordelio.Caching;

/// <summary>
/// The case statuses that the service already has, by id, read once through the default client.
/// </summary>
internal class MatterStageCache : AsyncDictionary<string, MatterStageJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override IAsyncEnumerable<MatterStageJson> GetValuesAsync() =>
		ApiClients.DefaultClient?.MatterStages.ListAsync() ?? AsyncEnumerable.Empty<MatterStageJson>();
}
