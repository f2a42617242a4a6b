/*
 * Builds a lookup of the matter types in MatterTypeApiCache, grouped by MatterTypeId.
 */
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

public class MatterTypeApiCache_ByMatterTypeId 
    : AsyncLookup<string, MatterTypeJson, MatterTypeJson>.FromQuery<MatterTypeApiCache>
{
    /// <summary>
    /// The null-forgiving operator treats every matter type as having a MatterTypeId.
    /// </summary>
    protected override string GetId(MatterTypeJson Input) => Input.MatterTypeId!;
}
