/*
 * Looks up TimeEntryCache's entries by LinkedId; entries with no LinkedId share the null key.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class TimeEntryCache_ByLinkedId : AsyncLookup<long?, TimeEntry, TimeEntry>.FromQuery<TimeEntryCache>
{
	protected override long? GetId(TimeEntry Input) => Input.LinkedId;
}
