namespace UniversalMigrator.Extract.Selrelin.Agents;

/// <summary>
/// The parts that the activity agent adds to an activity's id for each kind of record it becomes,
/// so one activity converted to several kinds gets one id per kind.
/// </summary>
internal static class KnownDatas
{
	public static string Selrelin_Activity_TaskEntry => nameof(Selrelin_Activity_TaskEntry);
	public static string Selrelin_Activity_Note => nameof(Selrelin_Activity_Note);
	public static string Selrelin_Activity_TimeActivity => nameof(Selrelin_Activity_TimeActivity);
	public static string Selrelin_Activity_CalendarEntry => nameof(Selrelin_Activity_CalendarEntry);
}
