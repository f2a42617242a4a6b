/*
 * Limits a dictionary cache to the values of a single resolved cabinet, passing that cabinet and
 * its id to the subclass loader.
 */
namespace UniversalMigrator.Common.NetDocuments.Agents;

using UniversalMigrator.Connectivity.NetDocuments;

public abstract class CabinetApiDictionaryCache<TKey, TJson> :
	ApiDictionaryCache<TKey, TJson>
	where TJson : IHasId<TKey>
{
	protected abstract IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, string CabinetId, CabinetJson Cabinet);

	public required ScopeResolverAgentResults ResolvedCabinet { protected get; init; }
	protected CabinetJson? Cabinet
		=> ResolvedCabinet.Value;

	protected override async IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient)
	{
		// A cabinet that is unresolved or has no id yields nothing, so the subclass loader never
		// runs.
		if (Cabinet is not { Id: { } cabinetId } cabinet) { yield break; }
		await foreach (var i in GetValuesAsync(ApiClient, cabinetId, cabinet).DefaultAwait())
		{
			yield return i;
		}
	}
}
