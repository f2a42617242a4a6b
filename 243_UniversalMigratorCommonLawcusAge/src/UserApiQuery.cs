/*
 * Query type for user records; ApiQuery supplies all behaviour.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;
public class UserApiQuery : 
	ApiQuery<UserJson>
{
}
