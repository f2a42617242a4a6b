/*
 * Reads TimeActivityJson records from the time_activities path, one by id or all as a list.
 */
namespace UniversalMigrator.Connectivity.PracticePanther;

public class TimeActivityEndpoint()
	: JsonEndpoint<TimeActivityJson>
{
	protected override string GetFragment() => "time_activities";
}
