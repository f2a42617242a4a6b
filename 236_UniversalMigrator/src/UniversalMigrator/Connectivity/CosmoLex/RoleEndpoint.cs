/*
 * Binds the generic Endpoint to long keys and RoleJson, overriding only GetPageFragment.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

public class RoleEndpoint : Endpoint<long, RoleJson>
{
    protected override string GetPageFragment()
    {
        return QI;
    }
}
