/*
 * Turns each expert-witness participation row into one matter-participant packet that links the
 * row's matter to a contact. The contact Id comes from the injected defendant reference cache,
 * looked up by the row's reference Id. Nothing is produced while the participating-contact include
 * is disabled.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CasePeerDb.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

// [CasePeerDb] MatterParticipatingContact_Defendant's own Id PK
internal class MatterParticipatingContactAgent_Defendant : Agent<MatterParticipatingContact_Defendant, Include_Any>
{
    /// <summary>
    /// Checked per item; when disabled, this input yields no packet at all.
    /// </summary>
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

    /// <summary>
    /// Only read through TryGetValue, so a missing reference never throws; it just leaves the
    /// participant Id null.
    /// </summary>
    public required DefendantContactReferenceCache Defendants { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(MatterParticipatingContact_Defendant Input, QueryExtractorInputContext InputContext)
    {
        if (Include_MatterParticipatingContact.IsEnabled())
            foreach (var (ParticipantId, Role) in new (long? ParticipantId, string Role)[]
            {
                // external contact reference — resolve via batch dictionary
                (Defendants.ById.TryGetValue(Input.Defendant_ContactReferenceId, out ContactReference_Defendant? cr_Defendant) ? cr_Defendant.ContactId : null,
                    CasePeerDbAgent.CasePeerDb_MatterParticipant_Defendant),
            })
            {
                var x = new Frame<MatterParticipatingEntityPacket>();
                // Built from the source tag, this row's own Id and the role, so re-running on the
                // same row gives the same packet Id.
                x.Original.Id = Frame.AggregateId(Source.CasePeerDbAgent.CasePeerDb_MatterParticipant_Defendant, $"{Input.Id}", Role);
                x.Original.Matter.Id = $"{Input.MatterId}";
                x.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
                // When the lookup missed, the null ParticipantId interpolates to an empty string.
                x.Original.Participant.Id = $"{ParticipantId}";
                x.Original.Participant.Role = Role;
                yield return x.CreateIfValid();
            }    }
}
