/*
 * Query type for fee activity records; ApiQuery supplies all behaviour.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class FeeActivityApiQuery : 
	ApiQuery<FeeActivityJson>
{
}
