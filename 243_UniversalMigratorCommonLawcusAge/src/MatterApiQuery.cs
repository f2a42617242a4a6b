/*
 * Query type for matter records; ApiQuery supplies all behaviour.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class MatterApiQuery : 
	ApiQuery<MatterJson>
{
}
