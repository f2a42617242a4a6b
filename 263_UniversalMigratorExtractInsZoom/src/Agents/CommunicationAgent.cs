/*
 * Turns one legacy Communication record into a lazy stream of migration packets: the email itself,
 * a link to its contact, one email-address participant for the sender and for each To, BCC and CC
 * address, and a link to the sending user. Each of these four groups is emitted only when its
 * matching include setting is enabled, so they can be switched on or off independently. Every
 * packet carries the id from GetCommunicationId, which ties the participants back to their
 * communication. Each frame is finished with CreateIfValid before it is yielded.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Etl;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.InsZoom.Agents;
internal class CommunicationAgent : Agent<Communication, Include_Any>
{
    /// <summary>
    /// These four settings are required and init-only, so the agent cannot be built without all of
    /// them; each one gates exactly one block of ConvertItemAsync.
    /// </summary>
    public required Include_Communication Include_Communication { protected get; init; }
    public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
    public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }
    public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }

    /// <summary>
    /// Nothing here runs until the caller enumerates the result, and the packets come out in a
    /// fixed order: communication, contact link, sender, To, BCC, CC, then user link.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Communication Input, QueryExtractorInputContext InputContext)
    {
        // Computed once and reused as the communication packet id and as Communication.Id on every
        // participant packet, which is what links them together.
        var communicationId = GetCommunicationId(Input.Id);

        // A deleted source row is still emitted, marked Deleted and given its deletion time;
        // otherwise Status keeps the enum default. The plain-text body joins Description and
        // Description_Signature line by line, skipping null or empty parts, so "Hi" with an empty
        // signature gives just "Hi". Both dates are moved into the target time zone.
        if (Include_Communication.IsEnabled())
            yield return new Frame<CommunicationPacket>()
            {
                Original =
                {
                    Status = Input.Date_Deleted.HasValue
                        ? PacketStatus.Deleted
                        : default,

                    Id = communicationId,

                    Kind = CommunicationPacketKind.Email,

                    Subject = Input.Subject,

                    Body =
                    {
                        Html = Input.Description_HTML,

                        Text = new[]
                        {
                            Input.Description,
                            Input.Description_Signature
                        }
                        .WhereIsNotNullOrEmpty()

                        .JoinLine()
                    },

                    Date =
                    {
                        From = Input.Date_From
                            .WithTimeZone(TargetTimeZone.Value),
                    },

                    Deleted =
                    {
                        At = Input.Date_Deleted
                            .WithTimeZone(TargetTimeZone.Value)
                    }
                }
            }
            .WithMeta(Input, TargetTimeZone)
            .CreateIfValid();

        if (Include_CommunicationParticipatingContact.IsEnabled())
        {
            // Contact_Id goes straight to GetContactId with no null check at this point.
            var contactId = GetContactId(Input.Contact_Id);

            var contactType = MigrationDbContextTables.ContactPacket;

            // The id aggregates the communication and contact ids, so each communication-contact
            // pair gets its own id.
            yield return new Frame<CommunicationParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(communicationId, contactId),

                    Communication = { Id = communicationId },

                    Participant =
                    {
                        Type = contactType,

                        Id = contactId
                    }
                }
            }
            .CreateIfValid();
        }

        if (Include_CommunicationParticipatingEmailAddress.IsEnabled())
        {
            // There is only one sender per communication, so the communication id plus the role
            // name is enough to make this id distinct.
            yield return new Frame<CommunicationParticipatingEmailAddressPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(communicationId, $"{CommunicationParticipatingPacketRole.Sender}"),
                    Role = CommunicationParticipatingPacketRole.Sender,

                    Communication =
                    {
                        Id = communicationId
                    },

                    Participant =
                    {
                        Email = Input.From_Email,
                        Name = Input.From_Name,
                    }
                }
            }
            .CreateIfValid();

            // Recipient ids also include the address, so several recipients get distinct ids, and
            // the same address appearing in To and CC still differs by role. An empty list yields
            // no packets.
            foreach (var to in Input.To)
                yield return new Frame<CommunicationParticipatingEmailAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(communicationId, $"{CommunicationParticipatingPacketRole.To}", to),
                        Role = CommunicationParticipatingPacketRole.To,

                        Communication =
                        {
                            Id = communicationId
                        },

                        Participant =
                        {
                            Email = to
                        }
                    }
                }
                .CreateIfValid();

            // Each BCC address gets its own packet in the BlindCarbonCopy role.
            foreach (var to_BCC in Input.To_BCC_Email)
                yield return new Frame<CommunicationParticipatingEmailAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(communicationId, $"{CommunicationParticipatingPacketRole.BlindCarbonCopy}", to_BCC),
                        Role = CommunicationParticipatingPacketRole.BlindCarbonCopy,

                        Communication =
                        {
                            Id = communicationId
                        },

                        Participant =
                        {
                            Email = to_BCC
                        }
                    }
                }
                .CreateIfValid();

            // Each CC address gets its own packet in the CarbonCopy role.
            foreach (var to_CC in Input.To_CC_Email)
                yield return new Frame<CommunicationParticipatingEmailAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(communicationId, $"{CommunicationParticipatingPacketRole.CarbonCopy}", to_CC),
                        Role = CommunicationParticipatingPacketRole.CarbonCopy,

                        Communication =
                        {
                            Id = communicationId
                        },

                        Participant =
                        {
                            Email = to_CC
                        }
                    }
                }
                .CreateIfValid();
        }

        if (Include_CommunicationParticipatingUser.IsEnabled())
        {
            // The packet id is the communication id itself, with no aggregation, and the sender's
            // user id is resolved through AgentExtensions.GetUserId.
            yield return new Frame<CommunicationParticipatingEntityPacket>
            {
                Original =
                {
                    Id = communicationId,

                    Communication =
                    {
                        Id = communicationId
                    },

                    Participant =
                    {
                        Type = MigrationDbContextTables.UserPacket,

                        Id = AgentExtensions.GetUserId(Input.From_User_Id)
                    }
                }
            }
            .CreateIfValid();
        }
    }
}
