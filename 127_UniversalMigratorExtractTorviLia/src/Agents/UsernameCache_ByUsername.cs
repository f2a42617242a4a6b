/*
 * Lookup over UsernameCache keyed by each record's User_Name, the value GetId returns.
 */
using System.Collections.Concurrent;
using UniversalMigrator.Extract.TorviLia.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class UsernameCache_ByUsername : AsyncLookup<string, Username, Username>.FromQuery<UsernameCache>
{
    protected override string GetId(Username Input) => Input.User_Name;
}
