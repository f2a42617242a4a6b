/*
 * Query type for workflow records; ApiQuery supplies all behaviour.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class WorkflowApiQuery : 
	ApiQuery<WorkflowJson>
{
}
