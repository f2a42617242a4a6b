/*
 * Query type for lead records; ApiQuery supplies all behaviour.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class LeadApiQuery : 
	ApiQuery<LeadJson>
{
}
