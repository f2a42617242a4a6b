/*
 * Converts one legacy emailer row into a participating-email-address frame that ties an address
 * and its role to a communication. The communication id is built from the row's ItemId with
 * GetCommunicationId, the same function the communication agent uses. This lets participants join
 * the communication frame built from that item.
 */
using static UniversalMigrator.Extract.PartnerForWindows.Agents.Agent<UniversalMigrator.Extract.PartnerForWindows.Legacy.CommunicationParticipatingEmailer, UniversalMigrator.Agents.Include_Any>;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

internal class CommunicationParticipatingEmailerAgent : Agent<Legacy.CommunicationParticipatingEmailer, Include_Any>
{
    public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.CommunicationParticipatingEmailer Input, QueryExtractorInputContext InputContext)
    {
        string CommunicationParticipatingEmailerId = GetCommunicationParticipatingEmailerId(Input.Id);
        string CommunicationId = GetCommunicationId(Input.ItemId);

        if (Include_CommunicationParticipatingEmailAddress.IsEnabled())
        {
            // Maps the legacy emailer type to a storage role. Any type other than From, To, Cc or
            // Bcc becomes the Null role instead of failing, so such a row still yields a frame
            // with Role_enum set to Null.
            Storage.CommunicationParticipatingPacketRole Role =
                Input.EmailerType switch
                {
                    Legacy.EmailerType.From => Storage.CommunicationParticipatingPacketRole.From,
                    Legacy.EmailerType.To => Storage.CommunicationParticipatingPacketRole.To,
                    Legacy.EmailerType.Cc => Storage.CommunicationParticipatingPacketRole.Cc,
                    Legacy.EmailerType.Bcc => Storage.CommunicationParticipatingPacketRole.Bcc,
                    _ => Storage.CommunicationParticipatingPacketRole.Null,
                };
            // The frame's own id comes from the emailer row, while the participant is identified
            // only by its raw email address.
            Storage.Frame<Storage.CommunicationParticipatingEmailAddressPacket> Value = new Storage.Frame<Storage.CommunicationParticipatingEmailAddressPacket>()
            {
                Id = CommunicationParticipatingEmailerId,
                Role_enum = Role,
                Communication =
                {
                    Id = CommunicationId
                },
                Participant =
                {
                    Email = Input.EmailAddress
                },
            }.Create();
            // A frame is yielded only when Create returns a non-null value.
            if (Value is not null)
            {
                yield return Value;
            }
        }
    }
}
