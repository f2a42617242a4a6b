/*
 * Turns one legacy case-contact row into a matter-participant record for each matter it
 * references, through either the case table or intake. Each record names the row's contact as
 * participant, with the row's role.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TrialWorks.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TrialWorks.Agents;

using Legacy = Legacy;

/// <summary>
/// Extracts <see cref="MatterParticipatingContact_CaseContact"/> into <see cref="MatterParticipatingEntityPacket"/>.
/// </summary>
internal class MatterParticipatingContactAgent_CaseContact(
    ) : Agent<Legacy.MatterParticipatingContact_CaseContact,
        Include_MatterParticipatingContact>
{
    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        Legacy.MatterParticipatingContact_CaseContact Input,
        QueryExtractorInputContext InputContext)
    {
        string id = Id_MatterParticipatingContact_CaseContact(Input.Id);
        // Both matter ids are tried and blank results are dropped. A row tied to both matters
        // yields two records, a row tied to one yields one, and a row tied to neither yields none.
        var matterIds = new[]
        {
            Id_Matter_CaseTable(Input.MatterId_CaseTable),
            Id_Matter_Intake(Input.MatterId_Intake)
        }.WhereIsNotBlank().ToList();
        foreach (string matterId in matterIds)
        {
            var matterParticipatingEntityFrame = new Storage.Frame<MatterParticipatingEntityPacket>();
            // The row id alone would repeat across those records, so it is combined with the
            // matter id to give each record a distinct id.
            matterParticipatingEntityFrame.Original.Id = Frame.AggregateId(id, matterId);
            matterParticipatingEntityFrame.Original.Matter.Id = matterId;
            matterParticipatingEntityFrame.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
            matterParticipatingEntityFrame.Original.Participant.Id = Id_Contact_Contacts(Input.ContactId);
            matterParticipatingEntityFrame.Original.Participant.Role = Input.Role;
            yield return matterParticipatingEntityFrame.CreateIfValid();
        }
    }
}
