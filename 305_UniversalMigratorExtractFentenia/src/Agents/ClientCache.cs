namespace UniversalMigrator.Extract.FenteniaAccounting.Agents;

/// <summary>
/// Holds one client per client Id, taken from that client's latest-opened matter in the shared pair
/// cache.
/// </summary>
internal class ClientCache:AsyncDictionary<string, Legacy.Client>
{
	public required ClientMatterCache Cache { protected get; init; }

	protected override IAsyncEnumerable<Legacy.Client> GetValuesAsync()
	=> Cache.SafeValues.
	GroupBy(x => x.Client.Id).
	Select
	(G => new
	{
		G,
		V = G.OrderByDescending(x => x.Matter.Opened_At).// Typically, the last-opened matter should have the most reliable client data.
		First()
	}).
	Select(x => x.V.Client).
	ToList().
	ToAsyncEnumerable();
}
