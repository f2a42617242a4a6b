/*
 * Turns one legacy insurance policy into storage packets: the policy itself, a link to its matter,
 * and participant links for the insurer and adjuster contacts. Each of these three groups is
 * emitted only when its own include flag is enabled. Every packet uses one aggregate id built from
 * the input's two-part id, so the link packets point back at the policy packet.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Extract.Needles.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Needles.Agents;

internal class InsurancePolicyAgent : Agent<InsurancePolicy, Include_Any>
{
    public required Include_InsurancePolicy Include_InsurancePolicy { protected get; init; }
    public required Include_InsurancePolicyRelatedMatter Include_InsurancePolicyRelatedMatter { protected get; init; }
    public required Include_InsurancePolicyParticipatingContact Include_InsurancePolicyParticipatingContact { protected get; init; }



    protected override async IAsyncEnumerable<object> ConvertItemAsync(InsurancePolicy Input, QueryExtractorInputContext InputContext)
    {
        // Built from both parts of the composite id, so policies sharing either part alone still
        // get distinct ids.
        var policyPacketId = Frame.AggregateId($"{Input.Id.Item1}", $"{Input.Id.Item2}");
        if (FlagOptions.IsEnabled(Include_InsurancePolicy, false))
        {
            var frame = new Frame<InsurancePolicyPacket>
            {
                Original =
                {
                    Id = policyPacketId,
                    Kind = Input.Policy_Type,
                    ReferenceCode = Input.Policy_Number,
                    Subject = Input.Policy_Holder,
                    Description = Input.Notes,
                    Claim_ReferenceCode = Input.Claim_Number,
                    Claim_Limits = Input.Claim_Limits
                },
            };

            yield return frame.Create();
        }

        if (FlagOptions.IsEnabled(Include_InsurancePolicyRelatedMatter, false))
        {
            var matterId = $"{Input.MatterId}";
            var matterType = MigrationDbContextTables.MatterPacket;
            var relatedMatterPacket = new Frame<InsurancePolicyRelatedEntityPacket>();
            // The link reuses the policy's id as its own, so each policy yields at most one matter
            // link.
            relatedMatterPacket.Original.Id = policyPacketId;
            relatedMatterPacket.Original.InsurancePolicy.Id = policyPacketId;
            relatedMatterPacket.Original.RelatedTo = PolymorphicIds.From(matterId, matterType);
            // Unlike the policy packet, this goes through CreateIfValid rather than Create.
            yield return relatedMatterPacket.CreateIfValid();
        }

        if (FlagOptions.IsEnabled(Include_InsurancePolicyParticipatingContact, false))
        {
            (string type, long? id, string role)[] roles = [
                (MigrationDbContextTables.ContactPacket,Input.InsurerContactId,InsurancePolicyParticipatingEntityPacketRoles.Insurer),
                (MigrationDbContextTables.ContactPacket,Input.AdjusterContactId,InsurancePolicyParticipatingEntityPacketRoles.Adjuster),
            ];
            // Produces one packet per role, so two per policy, even when a contact id is null.
            foreach (var role in roles)
            {
                var storageParticipatingEntityPacket = new Frame<InsurancePolicyParticipatingEntityPacket>();
                // Appending the role name keeps the insurer and adjuster packets of the same
                // policy from sharing an id.
                storageParticipatingEntityPacket.Original.Id = Frame.AggregateId(policyPacketId, role.role);
                storageParticipatingEntityPacket.Original.InsurancePolicy.Id = policyPacketId;
                storageParticipatingEntityPacket.Original.Participant.Type = role.type;
                // The id is a nullable long, and interpolating a null value gives an empty string.
                storageParticipatingEntityPacket.Original.Participant.Id = $"{role.id}";
                storageParticipatingEntityPacket.Original.Participant.Kind = role.role;
                yield return storageParticipatingEntityPacket.CreateIfValid();
            }
        }
    }
}
