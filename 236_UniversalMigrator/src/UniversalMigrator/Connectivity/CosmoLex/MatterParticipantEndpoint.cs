/*
 * Binds the generic Endpoint to string keys and MatterParticipantJson, overriding only
 * GetPageFragment.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

public class MatterParticipantEndpoint : Endpoint<
    string, MatterParticipantJson>
{
    protected override string GetPageFragment()
    {
        return PH;
    }
}
