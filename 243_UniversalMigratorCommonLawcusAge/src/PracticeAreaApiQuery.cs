/*
 * Query type for practice area records; ApiQuery supplies all behaviour.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class PracticeAreaApiQuery : 
	ApiQuery<PracticeAreaJson>
{
}
