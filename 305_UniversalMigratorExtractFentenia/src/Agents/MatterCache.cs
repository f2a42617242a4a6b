/*
 * Supplies matter values by taking the matter from each entry of the shared client-matter cache.
 */
namespace UniversalMigrator.Extract.FenteniaAccounting.Agents;

internal class MatterCache:AsyncDictionary<string, Legacy.Matter>
{
	public required ClientMatterCache Cache { protected get; init; }

	/// <summary>
	/// ToList materializes every projected matter into a list before it is exposed as an async
	/// sequence.
	/// </summary>
	protected override IAsyncEnumerable<Legacy.Matter> GetValuesAsync()
	=> Cache.SafeValues.
	Select(x => x.Matter).
	ToList().
	ToAsyncEnumerable();
}
