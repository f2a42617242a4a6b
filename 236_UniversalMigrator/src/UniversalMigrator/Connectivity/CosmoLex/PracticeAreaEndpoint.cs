/*
 * Binds the generic Endpoint to long keys and PracticeAreaJson, overriding only GetPageFragment.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

public class PracticeAreaEndpoint : Endpoint<long,
    PracticeAreaJson>
{
    protected override string GetPageFragment()
    {
        return RB;
    }
}
