/*
 * Turns one legacy contact-type row into a single matter-participant record for its case-table
 * matter, with the row's contact as participant. The role text is not on the row. It is looked up
 * by role id in the injected Roles cache, which must be supplied when the agent is built.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TrialWorks.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TrialWorks.Agents;

using Legacy = Legacy;

/// <summary>
/// Extracts <see cref="MatterParticipatingContact_ContactType"/> into <see cref="MatterParticipatingEntityPacket"/>.
/// </summary>
internal class MatterParticipatingContactAgent_ContactType(
    ) : Agent<Legacy.MatterParticipatingContact_ContactType,
        Include_MatterParticipatingContact>
{
    public required MatterParticipatingContactRole_ContactTypes_Cache Roles { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        Legacy.MatterParticipatingContact_ContactType Input,
        QueryExtractorInputContext InputContext)
    {
        string id = Id_MatterParticipatingContact_ContactType(Input.Id);
        string matterId = Id_Matter_CaseTable(Input.MatterId_CaseTable);
        // When the role id is not in the cache, or its entry has a null Subject, the role comes
        // from a.ck.blg() instead.
        string role = Roles.ById
                .TryGetValue(Input.ContactTypeRoleId, null)
                ?.Subject
            ?? a.ck.blg();
        var matterParticipatingEntityFrame = new Storage.Frame<MatterParticipatingEntityPacket>();
        // Only one matter is involved here, but the id is still combined with the matter id,
        // giving the same id shape as the case-contact agent's records.
        matterParticipatingEntityFrame.Original.Id = Frame.AggregateId(id, matterId);
        matterParticipatingEntityFrame.Original.Matter.Id = matterId;
        matterParticipatingEntityFrame.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
        matterParticipatingEntityFrame.Original.Participant.Id = Id_Contact_Contacts(Input.ContactId);
        matterParticipatingEntityFrame.Original.Participant.Role = role;
        yield return matterParticipatingEntityFrame.CreateIfValid();
    }
}
