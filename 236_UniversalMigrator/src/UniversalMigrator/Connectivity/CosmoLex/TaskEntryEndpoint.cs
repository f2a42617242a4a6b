/*
 * Binds the generic Endpoint to long keys and TaskEntryJson, overriding only GetPageFragment.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

public class TaskEntryEndpoint : Endpoint<long, TaskEntryJson>
{
    protected override string GetPageFragment()
    {
        return RN;
    }
}
