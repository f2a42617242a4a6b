/*
 * Converts each client health insurance row into as many as three groups of packets, each behind
 * an include option that is off unless enabled: the policy itself, a link from the policy to its
 * matter, and participant links to the insurer and subrogation contacts. Rows come from the base
 * agent's GetItemsAsync. All three groups share one ID from GetClientHealthInsuranceId, so the
 * link and participant packets point back at the policy packet built from the same row.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

class ClientHealthInsuranceAgent(
    ) : Agent<Legacy.ClientHealthInsurance, Include_Any>()
{
    public required Include_InsurancePolicy Include_InsurancePolicy { protected get; init; }
    public required Include_InsurancePolicyRelatedMatter Include_InsurancePolicyRelatedMatter { protected get; init; }
    public required Include_InsurancePolicyParticipatingContact Include_InsurancePolicyParticipatingContact { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.ClientHealthInsurance Input, QueryExtractorInputContext InputContext)
    {
        // This one prefixed ID serves as the policy's own ID, the related-entity packet's ID, and
        // the stem for every participant ID below.
        var id = GetClientHealthInsuranceId(Input.Id);

        // Agent:Client:HealthInsurance:InsurancePolicy
        if (Include_InsurancePolicy.IsEnabled(false))
        {
            var packet = new Frame<InsurancePolicyPacket>
            {
                Original =
                {
                    Id = id,
                    Kind = Input.Plan_Type,
                    ReferenceCode = Input.Member_Number,
                    Subject = Input.Member_Name,
                    Description = Input.Note,
                },
            }.CreateIfValid();

            yield return packet;
        }

        // Agent:Client:HealthInsurance:InsurancePolicyRelatedMatter:InsurancePolicyRelatedEntity
        if (Include_InsurancePolicyRelatedMatter.IsEnabled(false))
        {
            // The matter ID is turned into a string for the polymorphic reference to the matter
            // table.
            var relatedToId = $"{Input.MatterId}";
            var relatedToType = MigrationDbContextTables.MatterPacket;

            var packet = new Frame<InsurancePolicyRelatedEntityPacket>
            {
                Original =
                {
                    Id = id,
                    InsurancePolicy =
                    {
                        Id = id,
                    },
                    RelatedTo = PolymorphicIds.From(relatedToId, relatedToType),
                },
            }.Create();

            yield return packet;
        }

        // Agent:Client:HealthInsurance:InsurancePolicy:InsurancePolicyParticipatingEntity
        if (Include_InsurancePolicyParticipatingContact.IsEnabled(false))
        {
            // Three contacts are linked, each with its own role: the insurer company, the
            // subrogation company, and the subrogation contact.
            var values = new[]
            {
                (Type: MigrationDbContextTables.ContactPacket, Id: Input.CompanyContactId, Kind: InsurancePolicyParticipatingEntityPacketRoles.Insurer),
                (Type: MigrationDbContextTables.ContactPacket, Id: Input.SubrogationCompanyContactId, Kind: InsurancePolicyParticipatingEntityPacketRoles.SubrogationCompany),
                (Type: MigrationDbContextTables.ContactPacket, Id: Input.SubrogationContactId, Kind: InsurancePolicyParticipatingEntityPacketRoles.Subrogation),
            };
            foreach (var (participantType, participantId, participantKind) in values)
            {
                var packet = new Frame<InsurancePolicyParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, participantKind),
                        InsurancePolicy =
                        {
                            Id = id,
                        },
                        Participant =
                        {
                            Type = participantType,
                            Id = $"{participantId}",
                            Kind = participantKind,
                        },
                    },
                }.CreateIfValid();

                yield return packet;
            }
        }
    }
}
