/*
 * Turns one plaintiff insurance row into migration packets, with each packet kind gated by its own
 * flag. One policy id is derived from the row and used as the key in every packet, so the packets
 * link to the same policy. The policy packet comes first, then a link from the policy to its
 * matter, then one participant packet per counsel slot. Last come the participants streamed from
 * the cached insurance and adjuster data.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CasePeerDb.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

using static Agent<PlaintiffInsurance, Include_Any>;

internal class PlaintiffInsuranceAgent : Agent<PlaintiffInsurance, Include_Any>
{
    /// <summary>
    /// Flags and caches are set once at construction through required init, and only this class and
    /// its subclasses can read them.
    /// </summary>
    required public Include_InsurancePolicy Include_InsurancePolicy { protected get; init; }

    required public Include_InsurancePolicyRelatedMatter Include_InsurancePolicyRelatedMatter { protected get; init; }

    required public Include_InsurancePolicyParticipatingContact Include_InsurancePolicyParticipatingContact { protected get; init; }

    required public InsuranceCache Insurances { protected get; init; }

    required public AdjusterCache Adjusters { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PlaintiffInsurance Input, QueryExtractorInputContext InputContext)
    {
        // Every packet below refers to this id, so the policy, matter link and participants of one
        // row share a key.
        var PolicyId = GetPlaintiffInsuranceId(Input.Id);

        // The insurance is looked up once here, and both the policy packet and the streamed
        // participants use it.
        var Insurance = Insurances.ById.TryGetValue(Input.InsuranceId);

        // Each block passes false as the second argument to the flag check.
        if (FlagOptions.IsEnabled(Include_InsurancePolicy, false))
        {
            var by = GetInsurancePolicyPacket(PolicyId, Insurance);

            yield return by;
        }

        if (FlagOptions.IsEnabled(Include_InsurancePolicyRelatedMatter, false))
        {
            // The matter id is turned into a string key, so a MatterId of 42 becomes "42", and it
            // is paired with the matter table.
            var MatterForeignId = $"{Input.MatterId}";

            var RelatedMatterReferenceTable = MigrationDbContextTables.MatterPacket;

            var RelatedToReference = new Frame<InsurancePolicyRelatedEntityPacket>
            {
                Original =
                {
                    Id = PolicyId,
                    InsurancePolicy = { Id = PolicyId },
                    RelatedTo = PolymorphicIds.From(MatterForeignId, RelatedMatterReferenceTable),
                },
            };

            var matter_packet = RelatedToReference.Create();

            yield return matter_packet;
        }

        if (FlagOptions.IsEnabled(Include_InsurancePolicyParticipatingContact, false))
        {
            (string ReferenceTable, long? ContactSourceId, string ParticipationTypeEncoded)[] participants =
                [
                    // Counsel Company
                    ( MigrationDbContextTables.ContactPacket, Input.CounselCompanyContactId, InsuranceParticipationType.CounselCompanyContactCodeValue ),

                    // Counsel Person
                    ( MigrationDbContextTables.ContactPacket, Input.CounselPersonContactId, InsuranceParticipationType.CounselPersonContactCodeValue ),

                    // Co-Counsel Company
                    ( MigrationDbContextTables.ContactPacket, Input.CoCounselCompanyContactId, InsuranceParticipationType.CoCounselCompanyContactCodeValue ),

                    // Co-Counsel Person
                    ( MigrationDbContextTables.ContactPacket, Input.CoCounselPersonContactId, InsuranceParticipationType.CoCounselPersonContactCodeValue )
                ];

            // All four counsel slots are visited in a fixed order, and each creation attempt is
            // yielded whether or not its contact id is set.
            foreach (var (ReferenceTable, ContactSourceId, ParticipationTypeEncoded) in participants)
            {
                // Interpolating a null long? gives an empty string, so a missing contact gives an
                // empty key.
                var ContactKey = $"{ContactSourceId}";

                var participant_packet = new Frame<InsurancePolicyParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId([PolicyId, ParticipationTypeEncoded]),
                        InsurancePolicy = { Id = PolicyId },
                        Participant =
                        {
                            Type = ReferenceTable,
                            Id = ContactKey,
                            Kind = ParticipationTypeEncoded,
                        },
                    },
                };

                var ParticipatingEntityPacket = participant_packet.CreateIfValid();

                yield return ParticipatingEntityPacket;
            }
        }

        // Uses the same flag as the counsel block, so both participant sources are switched on or
        // off together.
        if (FlagOptions.IsEnabled(Include_InsurancePolicyParticipatingContact, false))
        {
            await foreach (var packet in GetInsurancePolicyParticipatingEntitiesAsync(PolicyId, Insurance, Adjusters).DefaultIfEmpty().DefaultAwait())
            {
                yield return packet;
            }
        }
    }
}
