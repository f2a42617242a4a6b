/*
 * Converts each defendant insurance record into a stream of packets, with each kind of packet
 * gated by its own include switch. The policy id is derived once from the record's id and shared
 * by every packet, so all of them refer to the same policy. The insurance found by InsuranceId
 * feeds both the policy packet and the participating-contact packets. Packets are yielded in a
 * fixed order: the policy first, then matter links, then participating contacts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Abstractions;
using UniversalMigrator.Common.Dimensions;
using UniversalMigrator.Common.Json;
using UniversalMigrator.Extract.CasePeerDb.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

internal class DefendantInsuranceAgent : Agent<DefendantInsurance, Include_Any>
{
    public required Include_InsurancePolicy Include_InsurancePolicy { protected get; init; } = default!;
    public required Include_InsurancePolicyRelatedMatter Include_InsurancePolicyRelatedMatter { protected get; init; } = default!;
    public required Include_InsurancePolicyParticipatingContact Include_InsurancePolicyParticipatingContact { protected get; init; } = default!;
    public required InsuranceCache Insurances { protected get; init; }
    public required AdjusterCache Adjusters { protected get; init; }
    public required MatterParticipatingContact_Defendant_Cache_ByContactId Defendants { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DefendantInsurance Input, QueryExtractorInputContext InputContext)
    {
        var insurancePolicyId = GetDefendantInsuranceId(Input.Id);
        // Looked up once and reused by the policy packet and the participating-contact step, so
        // both see the same insurance.
        var insurance = Insurances.ById.TryGetValue(Input.InsuranceId);

        if (Include_InsurancePolicy.IsEnabled())
        {
            var insurancePolicyPacket = GetInsurancePolicyPacket(insurancePolicyId, insurance);
            yield return insurancePolicyPacket;
        }

        if (Include_InsurancePolicyRelatedMatter.IsEnabled())
        {
            // A defendant's cache entries can repeat a matter, so Distinct keeps one link per
            // matter; for example, matter ids 7, 7 and 9 give links for 7 and 9 only.
            var relatedToMatterIds = Defendants.ByIds[Input.DefendantId].Select(x => x.MatterId).Distinct().ToList();

            foreach (var relatedToMatterId in relatedToMatterIds)
            {
                var relatedTo = $"{relatedToMatterId}";
                var relatedToEntityType = MigrationDbContextTables.MatterPacket;

                // The link id is built from both the policy id and the matter id, which keeps one
                // policy's links to different matters apart.
                var packet = new Frame<InsurancePolicyRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(insurancePolicyId, $"{relatedToMatterId}"),
                        InsurancePolicy = { Id = insurancePolicyId },
                        RelatedTo = PolymorphicIds.From(relatedTo, relatedToEntityType),
                    },
                };
                var packetRelated = packet.Create();

                yield return packetRelated;
            }
        }

        if (Include_InsurancePolicyParticipatingContact.IsEnabled())
        {
            // The adjuster cache is passed along with the insurance so those packets can be built
            // from it.
            var insurancePolicyParticipatingEntities = GetInsurancePolicyParticipatingEntitiesAsync(insurancePolicyId, insurance, Adjusters);

            // IAsyncEnumerable<T> should never be null, so we'll just use null forgiveness
            await foreach (var x in insurancePolicyParticipatingEntities.DefaultIfEmpty()!.DefaultAwait())
            {
                // Each item is re-yielded as it arrives, keeping these packets after the policy
                // and matter packets.
                yield return x;
            }
        }
    }
}
