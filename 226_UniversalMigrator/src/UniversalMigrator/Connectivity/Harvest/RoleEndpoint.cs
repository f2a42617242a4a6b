/*
 * Binds RoleJson items to the roles path for reads and listing.
 */
namespace UniversalMigrator.Connectivity.Harvest;

public class RoleEndpoint: JsonEndpoint<RoleJson>
{
 protected override string GetFragment() => Constants.RolesPath;
}
