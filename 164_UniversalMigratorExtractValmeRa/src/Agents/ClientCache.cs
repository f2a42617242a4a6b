/*
 * Keys client matters by ClientReferenceCode, drawing them from the groups in Cache.ByIds.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;


class ClientCache : AsyncDictionary<string, ClientMatter>
{
	public required ClientMatterCache_ByClientReferenceCode Cache { protected get; init; }

	protected override string GetId(ClientMatter Input) => Input.ClientReferenceCode;

	protected override async IAsyncEnumerable<ClientMatter> GetValuesAsync()
	{
		var ByIds = Cache.ByIds;
		// Keeps one matter per group, the one with the highest Id: a group with Ids 3, 7 and 5
		// yields 7.
		foreach (var x in ByIds) { yield return x.OrderByDescending(x => x.Id).First(); }
	}
}
