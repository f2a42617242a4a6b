/*
 * Lookup over ActivityExpenseDescriptionCache keyed by LookupCode and ValueKey only, so GetId
 * drops Client_Key and records that differ only by client share one key.
 */
using UniversalMigrator.Extract.TorviLia.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class ActivityExpenseDescriptionCache_ByLookupCodeByValueKey : AsyncLookup<(string LookupCode, long? ValueKey), ActivityExpenseDescription, ActivityExpenseDescription>.FromQuery<ActivityExpenseDescriptionCache>
{
    protected override (string LookupCode, long? ValueKey) GetId(ActivityExpenseDescription Input) => (Input.LookupCode, Input.ValueKey);
}
