/*
 * Query type for expense activity records; ApiQuery supplies all behaviour.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class ExpenseActivityApiQuery : 
	ApiQuery<ExpenseActivityJson>
{
}
