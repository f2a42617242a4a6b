/*
 * Binds the generic Endpoint to string keys and MatterJson, overriding only GetPageFragment.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

public class MatterEndpoint : Endpoint<string, MatterJson>
{
    protected override string GetPageFragment()
    {
        return PD;
    }
}
