/*
 * Turns one legacy Docketwise communication record into a lazily yielded series of storage frames.
 * It emits, in this order, the communication packet, links to its related contact and matter,
 * sender and receiver participant links, and one frame per email address. Each group is gated by
 * its own include object, so any subset can be produced. Every child frame's Id is built from the
 * communication's Id, which also serves as the parent reference inside each child.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Docketwise.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Docketwise.Agents;

partial class CommunicationAgent
    : Agent<Communication, Include_Any>
{
    /// <summary>
    /// Each include object switches one group of output frames on or off. They must be supplied at
    /// construction, and only this class and its subclasses can read them.
    /// </summary>
    public required Include_Communication  Include_Communication                       { protected get;init; }    
    public required Include_CommunicationRelatedContact
        Include_CommunicationRelatedContact                                             { protected get;init; }
    public required Include_CommunicationRelatedMatter
        Include_CommunicationRelatedMatter                                              { protected get;init; }
    public required Include_CommunicationParticipatingUser 
        Include_CommunicationParticipatingUser                                          { protected get;init; }
    public required Include_CommunicationParticipatingContact 
        Include_CommunicationParticipatingContact                                       { protected get;init; }
    public required Include_CommunicationParticipatingEmailAddress
        Include_CommunicationParticipatingEmailAddress                                  { protected get;init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Communication Input, QueryExtractorInputContext InputContext)
    {
        // The string form of the record id is the parent key reused by every frame yielded below.
        var Id = $"{Input.Id}";

        if (this.Include_Communication.IsEnabled())
        {
            // Only email maps to a concrete packet kind; every other message kind becomes Unknown
            // instead of throwing.
            var PacketKind = Input.Kind switch
            {
                MessageKind.Email => CommunicationPacketKind.Email,
                _ => CommunicationPacketKind.Unknown
            };

            // The communication frame also carries the serialized input as its source content,
            // alongside the mapped fields.
            var Frame = new Frame<CommunicationPacket>()
            {
                Original =
                {
                    Id = Id,
                    Kind = PacketKind,
                    Subject = Input.Subject,
                    Body = TextMember.FromHtmlOrText(Input.BodyHtml),
                    ConversationId = Input.MessageThreadId ?? NoConversationId,
                    Date =
                    {
                        From = Input.Sent_At
                    },
                    Created =
                    {
                        At = Input.Created_At
                    },
                    Updated =
                    {
                        At = Input.Updated_At
                    }
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            }.Create();

            yield return Frame;
        }

        // Each tuple is (enabled flag, foreign id, target table). Appending the table name to the
        // Id keeps the contact link and the matter link apart, even though both hang off the same
        // communication.
        ValueTuple<bool, long?, string> [] Clients =
        [
            new (this.Include_CommunicationRelatedContact.IsEnabled(),  Input.ContactId,    MigrationDbContextTables.ContactPacket),
            new (this.Include_CommunicationRelatedMatter.IsEnabled(),   Input.MatterId,     MigrationDbContextTables.MatterPacket)
        ];

        foreach (var Client in Clients)
        {
            var (Include, RelatedEntityId, RelatedTable) = Client;

            if (!Include)
                continue;

            // A null foreign id turns into an empty string through Nullable.ToString() and is
            // passed on unchanged.
            var Frame = new Frame<CommunicationRelatedEntityPacket>()
            {
                Original =
                {
                    Id = UniversalMigrator.Storage.Frame.AggregateId(Id, RelatedTable),
                    Communication =
                    {
                        Id = Id
                    },
                    RelatedTo = PolymorphicIds.From(RelatedEntityId.ToString()!, RelatedTable)
                }
            }.CreateIfValid();

            yield return Frame;
        }

        // By default the user is the sender and the recipient contact is the receiver.
        ValueTuple<CommunicationParticipatingPacketRole, string, long?> [] Participants =
        [
            new (CommunicationParticipatingPacketRole.Sender,   MigrationDbContextTables.UserPacket,    Input.UserId),
            new (CommunicationParticipatingPacketRole.Receiver, MigrationDbContextTables.ContactPacket, Input.Recipient_Id),
        ];

        // For imported messages the roles are reversed, so the contact becomes the sender and the
        // user the receiver.
        if (Input.Status == MessageStatus.Imported)
        {
            Participants =
            [
                new (CommunicationParticipatingPacketRole.Sender,   MigrationDbContextTables.ContactPacket,  Input.Recipient_Id),
                new (CommunicationParticipatingPacketRole.Receiver, MigrationDbContextTables.UserPacket,     Input.UserId),
            ];
        }

        // The index is the array position, 0 or 1, so participant ids are Id+"0" and Id+"1"
        // whichever direction applies.
        foreach (var (Index, Participant) in Participants.AsEnumerable().WithIndexes())
        {
            var (Role, RelatedTable, RelatedId) = Participant;

            // A participant is skipped only when neither the user include nor the contact include
            // reports its table through Includes_Child.
            if (!this.Include_CommunicationParticipatingUser.Includes_Child(RelatedTable) &&
                !this.Include_CommunicationParticipatingContact.Includes_Child(RelatedTable))
            {
                continue;
            }

            // A null participant id is interpolated as an empty string.
            var Frame = new Frame<CommunicationParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = UniversalMigrator.Storage.Frame.AggregateId(Id, $"{Index}"),
                    Role = Role,
                    Communication =
                    {
                        Id = Id
                    },
                    Participant =
                    {
                        Type = RelatedTable,
                        Id = $"{RelatedId}"
                    }
                }
            }.CreateIfValid();

            yield return Frame;
        }

        if (this.Include_CommunicationParticipatingEmailAddress.IsEnabled())
        {
            // The sender and recipient fields may each hold several comma-separated addresses, and
            // each address gets its own frame.
            ValueTuple<CommunicationParticipatingPacketRole, string> [] EmailAddresses =
            [
                new (CommunicationParticipatingPacketRole.Sender,   Input.Sender_Email),
                new (CommunicationParticipatingPacketRole.Receiver, Input.Recipient_Email)
            ];

            foreach (var (Index, EmailAddress) in EmailAddresses.AsEnumerable().WithIndexes())
            {
                var (Role, Emails) = EmailAddress;

                // Empty entries are dropped before indexing. For example, a recipient field
                // holding two addresses yields ids from (Id, "1", "0") and (Id, "1", "1"), where
                // "1" is the receiver's position and the last part is the address position.
                foreach (var (AddressIndex, Address) in Emails.SplitComma(StringSplitOptions.RemoveEmptyEntries).WithIndexes())
                {
                    var Frame = new Frame<CommunicationParticipatingEmailAddressPacket>()
                    {
                        Original =
                        {
                            Id = UniversalMigrator.Storage.Frame.AggregateId(Id, $"{Index}", $"{AddressIndex}"),
                            Role = Role,
                            Communication =
                            {
                                Id = Id
                            },
                            Participant =
                            {
                                Email = Address
                            }
                        }
                    }.CreateIfValid();

                    yield return Frame;
                }
            }
        }
    }
}
