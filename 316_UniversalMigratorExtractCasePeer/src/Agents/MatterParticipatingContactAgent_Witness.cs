/*
 * Turns each witness row into matter-participant packets for its person, attorney and firm
 * contacts. Each packet is tied to the row's matter and carries the row's created and updated
 * times. Output depends on the Include_MatterParticipatingContact flag. Ids combine the witness
 * tag, the row id and the role, so the three ids from one row differ only in their role part.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CasePeerDb.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

using Include = Include_MatterParticipatingContact;
using static UniversalMigrator.Agents.FlagOptions;

internal class MatterParticipatingContactAgent_Witness : Agent<MatterParticipatingContact_Witness, Include_Any>
{
    public required Include Include_MatterParticipatingContact { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContact_Witness Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
    {
        // A disabled flag yields an empty sequence for this witness.
        if (IsEnabled(Include_MatterParticipatingContact))
        {
            (long? PersonId, string Role)[] Items =
            [
                (Input.PersonContactId, CasePeerDbMatterPacket_Witness.PersonRole),
                (Input.AttorneyContactId, CasePeerDbMatterPacket_Witness.AttorneyRole),
                (Input.FirmContactId, CasePeerDbMatterPacket_Witness.FirmRole),
            ];

            // One frame is built and yielded per role, even when that role's contact id is null.
            // In that case Participant.Id is an empty string, and whether the frame is kept is
            // left to CreateIfValid.
            foreach (var x in Items)
            {
                var Output = new Frame<MatterParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(
                            CasePeerDbMatterPacket_Witness.Tag,
                            $"{Input.Id}",
                            x.Role
                        ),
                        Participant =
                        {
                            Type = MigrationDbContextTables.ContactPacket,
                            Id = $"{x.PersonId}",
                            Role = x.Role,
                        },
                        Matter =
                        {
                            Id = $"{Input.MatterId}",
                        },
                        Created = { At = Input.Created_At },
                        Updated = { At = Input.Updated_At },
                    },
                }.CreateIfValid();

                yield return Output;
            }
        }
    }
}
