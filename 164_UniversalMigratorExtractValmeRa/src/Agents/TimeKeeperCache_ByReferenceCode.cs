/*
 * Looks up TimeKeeperCache's records by their ReferenceCode, which GetId returns as the key.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class TimeKeeperCache_ByReferenceCode : AsyncLookup<string, TimeKeeper, TimeKeeper>.FromQuery<TimeKeeperCache>
{
	protected override string GetId(TimeKeeper Input) => Input.ReferenceCode;
}
