/*
 * Query type for task entry records; ApiQuery supplies all behaviour.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class TaskEntryApiQuery : 
	ApiQuery<TaskEntryJson>
{
}
