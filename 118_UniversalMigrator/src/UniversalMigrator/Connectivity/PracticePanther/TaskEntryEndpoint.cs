/*
 * Reads TaskEntryJson records from the tasks path, one by id or all as a list.
 */
namespace UniversalMigrator.Connectivity.PracticePanther;

public class TaskEntryEndpoint()
	: JsonEndpoint<TaskEntryJson>
{
	protected override string GetFragment() => "tasks";
}
