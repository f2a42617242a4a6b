/*
 * Binds the generic Endpoint to string keys and TimeKeeperJson, overriding only GetPageFragment.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

public class TimeKeeperEndpoint : Endpoint<string,
    TimeKeeperJson>
{
    protected override string GetPageFragment()
    {
        return SA;
    }
}
