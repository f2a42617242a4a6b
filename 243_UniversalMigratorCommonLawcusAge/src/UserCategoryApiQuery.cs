/*
 * Query type for user category records; ApiQuery supplies all behaviour.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class UserCategoryApiQuery : 
	ApiQuery<UserCategoryJson>
{
}
