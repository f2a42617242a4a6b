/*
 * Picks the first rate from RateApiCache that is flagged as a custom rate, after the base filter.
 */
namespace UniversalMigrator.Common.FenviRex.Agents
{
	public class RateApiCache_CustomRate : AsyncValue<RateJson>.FirstOrDefault<RateApiCache>
	{
        protected override IAsyncEnumerable<RateJson> Where(IAsyncEnumerable<RateJson> Input) => base.Where(Input)
            .Where(x => x.IsCustomRate);
    }
}
