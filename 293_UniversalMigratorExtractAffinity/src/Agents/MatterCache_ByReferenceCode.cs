/*
 * Indexes cached matters by their text reference code instead of the cache's long key.
 */
namespace UniversalMigrator.Extract.Affinity.Agents;

internal class MatterCache_ByReferenceCode() : AsyncLookup<string, Legacy.Matter, Legacy.Matter>.FromQuery<MatterCache>()
{
    protected override string GetId(Legacy.Matter Input) => Input.ReferenceCode;
}
