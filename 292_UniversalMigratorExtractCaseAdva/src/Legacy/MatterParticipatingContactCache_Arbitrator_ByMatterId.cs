/*
 * Closes ByMatterId over arbitrator participating contacts read from
 * MatterParticipatingContactCache_Arbitrator.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal class MatterParticipatingContactCache_Arbitrator_ByMatterId : ByMatterId<MatterParticipatingContact_Arbitrator, MatterParticipatingContactCache_Arbitrator>
{
}
