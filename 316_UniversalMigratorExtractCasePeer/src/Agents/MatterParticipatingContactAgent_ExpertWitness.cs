/*
 * Turns each expert-witness participation row into one matter-participant packet that links the
 * row's matter to a contact. The contact Id comes from the injected expert-witness reference
 * cache, looked up by the row's reference Id. It follows the defendant agent step for step, but
 * also copies the row's created and updated times. Nothing is produced while the
 * participating-contact include is disabled.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CasePeerDb.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

// [CasePeerDb] MatterParticipatingContact_ExpertWitness's own Id PK
internal class MatterParticipatingContactAgent_ExpertWitness : Agent<MatterParticipatingContact_ExpertWitness, Include_Any>
{
    /// <summary>
    /// Checked per item; when disabled, this input yields no packet at all.
    /// </summary>
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

    /// <summary>
    /// Only read through TryGetValue, so an unknown reference Id leaves the participant Id null
    /// instead of throwing.
    /// </summary>
    public required ExpertWitnessContactReferenceCache ExpertWitnesss { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(MatterParticipatingContact_ExpertWitness Input, QueryExtractorInputContext InputContext)
    {
        if (Include_MatterParticipatingContact.IsEnabled())
            foreach (var (ParticipantId, Role) in new (long? ParticipantId, string Role)[]
            {
                // external contact reference — resolve via batch dictionary
                (ExpertWitnesss.ById.TryGetValue(Input.ExpertWitness_ContactReferenceId, out ContactReference_ExpertWitness? cr_ExpertWitness) ? cr_ExpertWitness.ContactId : null,
                    CasePeerDbAgent.CasePeerDb_MatterParticipant_ExpertWitness),
            })
            {
                var x = new Frame<MatterParticipatingEntityPacket>();
                // Keyed on the source tag, this row's own Id and the role, so the same row always
                // maps to the same packet Id.
                x.Original.Id = Frame.AggregateId(Source.CasePeerDbAgent.CasePeerDb_MatterParticipant_ExpertWitness, $"{Input.Id}", Role);
                x.Original.Matter.Id = $"{Input.MatterId}";
                x.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
                // A null ParticipantId from a missed lookup becomes an empty string here.
                x.Original.Participant.Id = $"{ParticipantId}";
                x.Original.Participant.Role = Role;
                // Timestamps come straight from the source row, so the packet keeps the row's own
                // audit times.
                x.Original.Created.At = Input.Created_At;
                x.Original.Updated.At = Input.Updated_At;
                yield return x.CreateIfValid();
            }    }
}
