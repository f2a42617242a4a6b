/*
 * Keys user rates loaded from the legacy database by their string UserId through GetId.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class UserRateCache : LegacyDatabaseLookup<LegacyDatabase, string, UserRate>
{
    protected override string GetId(UserRate Input)
    {
        return Input.UserId;
    }
}
