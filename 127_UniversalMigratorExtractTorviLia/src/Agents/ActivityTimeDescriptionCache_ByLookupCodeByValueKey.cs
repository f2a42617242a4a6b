/*
 * Lookup over ActivityTimeDescriptionCache keyed by LookupCode and ValueKey only, so records that
 * differ only in Client_Key share one key.
 */
using UniversalMigrator.Extract.TorviLia.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class ActivityTimeDescriptionCache_ByLookupCodeByValueKey : AsyncLookup<(string LookupCode, long? ValueKey), ActivityTimeDescription, ActivityTimeDescription>.FromQuery<ActivityTimeDescriptionCache>
{
    protected override (string LookupCode, long? ValueKey) GetId(ActivityTimeDescription Input) => (Input.LookupCode, Input.ValueKey);
}
