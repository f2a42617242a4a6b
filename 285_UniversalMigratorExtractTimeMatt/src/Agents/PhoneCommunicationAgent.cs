/*
 * Turns one legacy phone communication record into up to three kinds of migration frames: a
 * phone-call communication, a link from that communication to its matter, and a set of participant
 * rows. Each kind is gated by its own include switch. The record's id and matter id are fixed once
 * up front, so every frame emitted for the record shares them. Frames are yielded lazily, in that
 * order, as the caller enumerates.
 */
namespace UniversalMigrator.Extract.TimeMatters.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

class PhoneCommunicationAgent : Agent<PhoneCommunication, Include_Any>
{
    /// <summary>
    /// Each switch is checked separately in ConvertItemAsync, so any combination of the three
    /// outputs can be turned on or off.
    /// </summary>
    public required Include_Communication Include_Communication { protected get; init; }
    public required Include_CommunicationParticipatingPhoneNumber Include_CommunicationParticipatingPhoneNumber { protected get; init; }
    public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PhoneCommunication Input, QueryExtractorInputContext InputContext)
    {
        // When the record has no id, a fresh one is generated here and reused by every frame
        // below. The matter id gets the same fallback, so the related-matter link still has an id
        // when the source has none.
        string communicationId = Input.Id ?? Data.NewId();
        string matterId = Input.MatterId ?? Data.NewId();

        if (Include_Communication.IsEnabled())
        {
            var timeZone = this.TargetTimeZone.Value;
            string clientMatterNumber = Input.Body_Text;
            // All three timestamps use the one target time zone read above. This frame's Id is
            // communicationId, which the link and participant frames below point back to.
            yield return new Frame<CommunicationPacket>
            {
                Original =
                {
                    Id = communicationId,
                    Kind = CommunicationPacketKind.PhoneCall,
                    Subject = Input.Subject,
                    Body =
                    {
                        Text = clientMatterNumber
                    },
                    Date =
                    {
                        From = Input.DateFrom_Local.WithTimeZone(timeZone)
                    },
                    Created =
                    {
                        At = Input.Created_At_Local.WithTimeZone(timeZone),
                        By = PolymorphicIds.FromUser(Initials_to_Id(Input.Primary_Staff_Initials))
                    },
                    Updated =
                    {
                        At = Input.Updated_At_Local.WithTimeZone(timeZone)
                    }
                }
            }.Create();
        }

        // The link frame reuses communicationId as its own Id and points at matterId in the matter
        // table.
        if (Include_CommunicationRelatedMatter.IsEnabled())
        {
            yield return new Frame<CommunicationRelatedEntityPacket>
            {
                Original =
                {
                    Id = communicationId,
                    Communication = { Id = communicationId },
                    RelatedTo = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket)
                }
            }.Create();
        }

        if (Include_CommunicationParticipatingPhoneNumber.IsEnabled())
        {
            // Seven fixed entries. Four carry a name (sender person, sender company, recipient
            // person, recipient company) with an empty phone number. Three carry one of Phone1 to
            // Phone3 as contact-info source with an empty name.
            var participants = new (string Id, CommunicationParticipatingPacketRole Role, string? name, string? phoneNumber)[]
            {
                (Data.NewId(), CommunicationParticipatingPacketRole.Sender, Input.From_Person, string.Empty),
                (Data.NewId(), CommunicationParticipatingPacketRole.Sender, Input.From_Company, string.Empty),
                (Data.NewId(), CommunicationParticipatingPacketRole.Recipient, Input.To_Person, string.Empty),
                (Data.NewId(), CommunicationParticipatingPacketRole.Recipient, Input.To_Company, string.Empty),
                (Data.NewId(), CommunicationParticipatingPacketRole.ContactInfoSource, string.Empty, Input.Phone1),
                (Data.NewId(), CommunicationParticipatingPacketRole.ContactInfoSource, string.Empty, Input.Phone2),
                (Data.NewId(), CommunicationParticipatingPacketRole.ContactInfoSource, string.Empty, Input.Phone3),
            };

            // A frame is yielded for every entry, whether or not its name or number is filled. Its
            // Id combines communicationId with the entry's own generated id.
            foreach (var participant in participants)
            {
                yield return new Frame<CommunicationParticipatingPhoneNumberPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(communicationId, participant.Id),
                        Role = participant.Role,
                        Participant = { PhoneNumber = participant.phoneNumber, Name = participant.name },
                        Communication = { Id = communicationId }
                    }
                }.Create();
            }
        }
    }
}
