/*
 * Indexes matter code settings by their string MatterId, reading every entry from the injected
 * settings cache.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class MatterCodeSettingsByMatterIdCache : AsyncLookup<string, MatterCodeSettings>
{
    public required MatterCodeSettingsCache Cache { protected get; init; }

    protected override string GetId(MatterCodeSettings Input)
    {
        return Input.MatterId;
    }

    /// <summary>
    /// The required Cache is the only source, and it is enumerated asynchronously as is.
    /// </summary>
    protected override IAsyncEnumerable<MatterCodeSettings> GetValuesAsync()
    {
        return Cache;
    }
}
