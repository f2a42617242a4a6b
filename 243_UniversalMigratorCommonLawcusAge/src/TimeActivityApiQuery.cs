/*
 * Query type for time activity records; ApiQuery supplies all behaviour.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class TimeActivityApiQuery : 
	ApiQuery<TimeActivityJson>
{
}
