/*
 * Lookup over MatterCustomFieldTextValueCache keyed by StringCode and ValueKey only, so values
 * that differ only in CLIENT_key share one key.
 */
using UniversalMigrator.Extract.TorviLia.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class MatterCustomFieldTextValueCache_ByStringCodeByValueKey : AsyncLookup<(string StringCode, long? ValueKey), MatterCustomFieldTextValue, MatterCustomFieldTextValue>.FromQuery<MatterCustomFieldTextValueCache>
{
    protected override (string StringCode, long? ValueKey) GetId(MatterCustomFieldTextValue Input) => (Input.StringCode, Input.ValueKey);
}
