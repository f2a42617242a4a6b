/*
 * Binds the shared time entry conversion to billed and unbilled entry types; each passes its own
 * include option both as agent options and as the switch for the time activity.
 */
using static System.DateTimeExtensions;
using static System.StringExtensions;
using UniversalMigrator.Extract.Juris.Legacy;

using UniversalMigrator.Storage;
using UniversalMigrator.Agents;


namespace UniversalMigrator.Extract.Juris.Agents;


internal class ActivityTimeEntryAgent_Billed
	:
	ActivityTimeEntryAgent<
		ActivityTimeEntry_Billed,
		Include_TimeActivity_Billed,
		Include_TimeActivity_Billed>
{
}


internal class ActivityTimeEntryAgent_Unbilled
	:
	ActivityTimeEntryAgent<
		ActivityTimeEntry_Unbilled,
		Include_TimeActivity_Unbilled,
		Include_TimeActivity_Unbilled>
{
}
