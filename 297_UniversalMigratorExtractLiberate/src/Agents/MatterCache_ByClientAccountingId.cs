/*
 * Keys the cached matters by the pair of client id and accounting id.
 */
namespace UniversalMigrator.Extract.Liberate.Agents;

internal class MatterCache_ByClientAccountingId
	: AsyncDictionary<(string, long?), Matter, Matter>.FromQuery<MatterCache>
{
	/// <summary>
	/// Skips matters without an accounting id, so no key has a null second part.
	/// </summary>
	protected override IAsyncEnumerable<Matter> GetValuesAsync()
		=> base.GetValuesAsync().Where(x => x.AccountingId.HasValue);

	protected override (string, long?) GetId(Matter Input)
		=> (Input.ClientId, Input.AccountingId);
}
