/*
 * Closes ByMatterId over standard participating contacts read from
 * MatterParticipatingContactCache_Standard.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal class MatterParticipatingContactCache_Standard_ByMatterId : ByMatterId<MatterParticipatingContact_Standard, MatterParticipatingContactCache_Standard>
{
}
