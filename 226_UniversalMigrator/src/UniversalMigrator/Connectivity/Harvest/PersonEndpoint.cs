/*
 * Binds PersonJson items to the users path for reads and listing.
 */
namespace UniversalMigrator.Connectivity.Harvest;

public class PersonEndpoint: JsonEndpoint<PersonJson>
{
 protected override string GetFragment() => Constants.UsersPath;
}
