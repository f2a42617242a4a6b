/*
 * Turns each other-plaintiff row into up to three matter-participant packets, one each for the
 * person, attorney and firm contact, each linking that contact to the row's matter. Nothing is
 * produced unless the Include_MatterParticipatingContact flag is enabled. Each packet id is built
 * from the other-plaintiff tag, the row id and the role, so the three packets from one row differ
 * only by role.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.CasePeerDb.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

using Include = Include_MatterParticipatingContact;
using static UniversalMigrator.Agents.FlagOptions;

internal class MatterParticipatingContactAgent_OtherPlaintiff : Agent<MatterParticipatingContact_OtherPlaintiff, Include_Any>
{
    public required Include Include_MatterParticipatingContact { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContact_OtherPlaintiff Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
    {
        // When the flag is disabled the method ends without yielding, so this row adds no
        // participants.
        if (IsEnabled(Include_MatterParticipatingContact))
        {
            (long? PersonId, string Role)[] Items =
            [
                (Input.PersonContactId, CasePeerDbMatterPacket_OtherPlaintiff.PersonRole),
                (Input.AttorneyContactId, CasePeerDbMatterPacket_OtherPlaintiff.AttorneyRole),
                (Input.FirmContactId, CasePeerDbMatterPacket_OtherPlaintiff.FirmRole),
            ];

            foreach (var x in Items)
            {
                var Output = new Frame<MatterParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(
                            CasePeerDbMatterPacket_OtherPlaintiff.Tag,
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
