/*
 * Query type for calendar records; ApiQuery supplies all behaviour.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class CalendarApiQuery : 
	ApiQuery<CalendarJson>
{
}
