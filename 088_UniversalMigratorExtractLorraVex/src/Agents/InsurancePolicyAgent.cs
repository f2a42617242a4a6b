/*
 * Turns each legacy insurance policy row into a stream of migration frames: a policy frame, a
 * frame linking the policy to its matter, and one participating-contact frame per role, first
 * insurer and then adjuster. Each group is emitted only when its include toggle is enabled, so the
 * groups can be switched off independently. The shared policy Id ties every emitted frame back to
 * the same policy.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using static System.String;

namespace UniversalMigrator.Extract.LorraVex.Agents;

internal class InsurancePolicyAgent : Agent<
    UniversalMigrator.Extract.LorraVex.Legacy.InsurancePolicy,
    Include_Any>
{
    /// <summary>
    /// The three include toggles are set at construction through init, and each one gates a single
    /// block of ConvertItemAsync.
    /// </summary>
    public required Include_InsurancePolicy Include_InsurancePolicy { protected get; init; }
    public required Include_InsurancePolicyRelatedMatter Include_InsurancePolicyRelatedMatter { protected get; init; }
    public required Include_InsurancePolicyParticipatingContact Include_InsurancePolicyParticipatingContact { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.InsurancePolicy Input, QueryExtractorInputContext InputContext)
    {
        // A missing legacy Id becomes an empty string, and that same value is reused as the policy
        // reference in every frame below.
        var Id = Input.Id ?? Empty;

        if (Include_InsurancePolicy.IsEnabled())
        {
            var Frame = new Frame<InsurancePolicyPacket>
            {
                Original =
                {
                    Id = Id,
                    ReferenceCode = Input.Policy_Number,
                    Description = Input.Comments,
                    Claim_ReferenceCode = Input.Claim_Number,
                    Claim_Limits = Input.Claim_Limits,
                }
            }.Create();

            yield return Frame;
        }

        if (Include_InsurancePolicyRelatedMatter.IsEnabled())
        {
            // The matter link is polymorphic, so its Id is paired with the matter table name. The
            // result goes through CreateIfValid, unlike the policy frame, which uses Create.
            var MatterId = Input.MatterId ?? Empty;

            var TableName = MigrationDbContextTables.MatterPacket;

            var Frame = new Frame<InsurancePolicyRelatedEntityPacket>
            {
                Original =
                {
                    Id = Id,
                    InsurancePolicy =
                    {
                        Id = Id
                    },
                    RelatedTo = PolymorphicIds.From(MatterId, TableName)
                }
            }.CreateIfValid();

            yield return Frame;
        }

        if (Include_InsurancePolicyParticipatingContact.IsEnabled())
        {
            (string TableName, string? ContactId, string Role)[] Participants =
            [
                (MigrationDbContextTables.ContactPacket,
                    Input.InsurerContactId,
                    InsurancePolicyParticipatingEntityPacketRoles.Insurer),
                (MigrationDbContextTables.ContactPacket,
                    Input.AdjusterContactId,
                    InsurancePolicyParticipatingEntityPacketRoles.Adjuster)
            ];

            // Both roles produce a frame even when the contact Id is null, because null becomes an
            // empty string. The frame Id is built from the policy Id together with the role, so
            // the two entries for one policy are given different inputs.
            foreach (var (TableName, ContactId, Role) in Participants)
            {
                var Frame = new Frame<InsurancePolicyParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = UniversalMigrator.Storage.Frame.AggregateId(Id, Role),
                        InsurancePolicy =
                        {
                            Id = Id
                        },
                        Participant =
                        {
                            Type = TableName,
                            Id = ContactId ?? Empty,
                            Kind = Role
                        }
                    }
                }.CreateIfValid();

                yield return Frame;
            }
        }
    }
}
