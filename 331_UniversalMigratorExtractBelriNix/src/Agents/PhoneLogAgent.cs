/*
 * Turns each phone log record into a stream of communication packets: a phone-call communication,
 * a link to the record's parent entity, and participant links for the sender and recipient
 * contacts and users. Each packet kind is emitted only when its include setting allows it. The
 * note cache supplies the call body from the record's description note. All emitted packets share
 * one communication id, which is how they refer back to the same call.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BelriNix.Legacy;
using UniversalMigrator.Storage;
using CommunicationPacket = UniversalMigrator.Storage.CommunicationPacket;
using ContactPacket = UniversalMigrator.Storage.ContactPacket;

namespace UniversalMigrator.Extract.BelriNix.Agents;

class PhoneLogAgent : Agent<PhoneLog, Include_Any>
{
    public required Include_Communication Include_Communication { protected get; init; }
    public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
    public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
    public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }

    public required NoteCache Notes { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(PhoneLog Input, QueryExtractorInputContext InputContext)
    {
        // Computed once and reused as the communication id, the related-entity packet id, and the
        // first part of every participant packet id.
        string CommunicationId = GetPhoneLogId(Input.Id);

        // Get Parent
        var (RelatedToType, RelatedToId) = GetParent(Input.Parent);


        if (Include_Communication.IsEnabled(false))
        {
            // A missing description note gives null, and blank values are then filtered out before
            // joining, so such a call gets no note text.
            var Body = new[] { Notes.ById.TryGetValue(Input.DescriptionNoteId, null)?.Description }
                .WhereIsNotBlank()
                .JoinLine();

            yield return new Frame<CommunicationPacket>
            {
                Original = 
                {
                    Id = CommunicationId,
                    Kind = CommunicationPacketKind.PhoneCall,
                    Subject = Input.Subject,
                    Body = { Text = Body },
                    Date = { From = Input.Date },
                    Created =
                    {
                        By = PolymorphicIds.FromUser(Input.CreatedBy_UserId),
                    },
                }
            }.Create();
        }

        // The related-entity link is filtered by the parent's id, not by its type.
        if (Include_CommunicationRelatedMatter.Includes_Child(RelatedToId))
        {
            yield return new Frame<CommunicationRelatedEntityPacket>
            {
                Original =
                {
                    Id = CommunicationId,
                    Communication = { Id = CommunicationId },
                    RelatedTo = PolymorphicIds.From(RelatedToType, RelatedToId),
                }
            }.CreateIfValid();
        }

        // Four candidate participants: the sender and recipient, each as a contact and as a user,
        // always listed whether or not an id is set.
        var Participants = new[]
        {
            (CommunicationParticipatingPacketRole.From, MigrationDbContextTables.ContactPacket, Input.From_ContactId),
            (CommunicationParticipatingPacketRole.From, MigrationDbContextTables.UserPacket, Input.From_UserId),
            (CommunicationParticipatingPacketRole.To, MigrationDbContextTables.ContactPacket, Input.To_ContactId),
            (CommunicationParticipatingPacketRole.To, MigrationDbContextTables.UserPacket, Input.To_UserId),
        };

        foreach(var (Role, ParticipantType, ParticipantId) in Participants)
        {
            // The same table value is tested against both filters, so a row is emitted when either
            // filter accepts it.
            if (Include_CommunicationParticipatingContact.Includes_Child(ParticipantType) || Include_CommunicationParticipatingUser.Includes_Child(ParticipantType))
            { 
                yield return new Frame<Storage.CommunicationParticipatingEntityPacket>
                {
                    Original = 
                    {
                        Id = Frame.AggregateId(CommunicationId, $"{Role}", ParticipantType),
                        Communication = { Id = CommunicationId },
                        Participant =
                        {
                            Type = ParticipantType,
                            Id = ParticipantId,
                        },
                    }
                }.CreateIfValid();
            }
        }
    }
}
