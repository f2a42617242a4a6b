/*
 * Turns one legacy record linking a co-applicant contact to a matter into one matter participant
 * packet, tagged with the co-applicant role. The packet is built only when its include flag is on
 * and the mapped record id is not null or empty, and it is yielded only if CreateIfValid succeeds.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.InsZoom.Agents;

internal class MatterRelatedApplicantAgent : Agent<MatterRelatedApplicant, UniversalMigrator.Agents.Include_Any>
{
    public required UniversalMigrator.Agents.Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterRelatedApplicant Input, QueryExtractorInputContext InputContext)
    {
        var Id = GetMatterRelatedApplicantId(Input.Id);

        if (UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_MatterParticipatingContact))
        {
            // A null or empty mapped id skips the record entirely instead of creating a packet
            // without an id.
            if (Id.IsNotNullOrEmpty())
            {
                var Content = new Frame<MatterParticipatingEntityPacket>()
                {
                    Original =
                {
                    Id = Id,
                    Matter =
                        {
                            Id = GetMatterId(Input.Matter_Id),
                        },
                    Participant =
                        {
                            Type = MigrationDbContextTables.ContactPacket,
                            Id = GetContactId(Input.Contact_Id),
                            Role = Matter_Related_Contact_CoApplicant,
                        }
                }
                };

                if (Content.WithMeta(Input, TargetTimeZone).CreateIfValid() is { } Output)
                {
                    yield return Output;
                }
            }
        }
    }
}
