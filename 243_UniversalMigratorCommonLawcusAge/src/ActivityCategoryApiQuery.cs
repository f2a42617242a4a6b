/*
 * Query type for activity category records; ApiQuery supplies all behaviour.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class ActivityCategoryApiQuery : 
	ApiQuery<ActivityCategoryJson>
{
}
