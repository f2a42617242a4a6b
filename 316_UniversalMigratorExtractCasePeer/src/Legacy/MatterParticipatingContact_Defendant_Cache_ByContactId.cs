/*
 * Looks up cached defendant participants by their Defendant_ContactReferenceId, using
 * MatterParticipatingContact_Defendant_Cache as the source for an AsyncLookup built with
 * FromQuery.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

internal class MatterParticipatingContact_Defendant_Cache_ByContactId : AsyncLookup<long, MatterParticipatingContact_Defendant, MatterParticipatingContact_Defendant>.FromQuery<MatterParticipatingContact_Defendant_Cache>
{
    protected override long GetId(MatterParticipatingContact_Defendant Input) => Input.Defendant_ContactReferenceId;
}
