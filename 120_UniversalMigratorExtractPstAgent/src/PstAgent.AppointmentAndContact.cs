/*
 * Turns single PST items into migration frames: appointments, their attachment links, their
 * participants and contacts, each produced by an async iterator. Ids come from GetId on the
 * context and item, so packets built from the same item share one id and can refer to each other.
 * Participant packets add an index suffix to that id. Appointment and contact frames carry item
 * metadata through WithMeta, while the attachment and participant frames are created without it.
 */
using System.Runtime.CompilerServices;
using Independentsoft.Pst.Extensions;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Pst.Agents;

partial class PstAgent : Agent<object, Include_Any>
{
    async IAsyncEnumerable<Frame> AppointmentAsync(PstAgentContext Context, Independentsoft.Pst.Item Input)
    {
        var Id = GetId(Context, Input);
        var Description = GetDescription(Input);
        // Interpolating a null BodyHtml gives an empty string, so Html is never null;
        // ConversationId below likewise falls back to an empty string when the item has no
        // internet message id.
        var Body = $"{Input.BodyHtml}";

        yield return new Frame<CommunicationPacket>()
        {
            Original =
            {
                Id = Id,
                Kind = CommunicationPacketKind.Email,
                Subject = GetSubject(Input),
                Body =
                {
                    Html = Body,
                    Text = Description,
                },
                ConversationId = Input.InternetMessageId ?? "",
            }
        }.WithMeta(Context, Input).Create();
    }

    async IAsyncEnumerable<object> AppointmentAttachmentAsync(PstAgentContext Context, Independentsoft.Pst.Item Input)
    {
        var Id = GetId(Context, Input);
        {
            // A packet is yielded only when this include flag is enabled; otherwise the iterator
            // finishes without yielding anything.
            if (FlagOptions.IsEnabled(Include_CommunicationRelatedDocumentFile, false))
            {
                // Communication and DocumentFile both reuse the item's own id, so the link points
                // from the item to itself as a document file.
                yield return new Frame<CommunicationRelatedDocumentFilePacket>()
                {
                    Original =
                    {
                        Id = Id,
                        Communication =
                        {
                            Id = Id,
                            Kind = CommunicationRelatedDocumentFilePacketKind.Email,
                        },
                        DocumentFile =
                        {
                            Id = Id,
                            Kind = CommunicationRelatedDocumentFilePacketKind.Email,
                        },
                    }
                }.Create();
            }
        }
    }

    async IAsyncEnumerable<Frame> ParticipantAsync(PstAgentContext Context, Independentsoft.Pst.Item Input)
    {
        // The index becomes an id suffix, so each participant of an item gets a distinct id, while
        // Communication.Id stays the plain item id that the appointment packet uses. Every
        // participant is given the Recipient role.
        foreach (var (Index, Participant) in Input.GetParticipants().WithIndexes())
        {
            yield return new Frame<CommunicationParticipatingEmailAddressPacket>()
            {
                Original =
                {
                    Id = GetId(Context, Input, $"{Index}"),
                    Role = CommunicationParticipatingPacketRole.Recipient,
                    Communication =
                    {
                        Id = GetId(Context, Input),
                    },
                    Participant =
                    {
                        Email = Participant.Email,
                        Name = Participant.Name,
                    },
                },
            }.Create();
        }
    }

    async IAsyncEnumerable<object> ContactAsync(PstAgentContext Context, Independentsoft.Pst.Contact Input)
    {
        var Id = GetId(Context, Input);

        // Defaults treat the contact as a person, and null PST fields become NullString.Value;
        // Suffix has no PST source here.
        var ProfileKind = ContactPacketKind.Person;
        var Prefix = Input.DisplayNamePrefix ?? NullString.Value;
        var Suffix = NullString.Value;
        var FullName = Input.DisplayName ?? NullString.Value;
        var FirstName = Input.GivenName ?? NullString.Value;
        var MiddleName = Input.MiddleName ?? NullString.Value;
        var LastName = Input.Surname ?? NullString.Value;
        var Organization = Input.CompanyName ?? NullString.Value;

        // For a company, the kind switches to Organization, the prefix is cleared and FullName
        // becomes the company name, yet the first, middle and last names are still sent as read.
        if (Input.IsCompany())
        {
            ProfileKind = ContactPacketKind.Organization;
            Prefix = NullString.Value;
            Suffix = NullString.Value;
            FullName = Organization;
        }

        yield return new Frame<ContactPacket>()
        {
            Original =
            {
                Id = Id,
                Kind = ProfileKind,
                FullName = FullName,
                Prefix = Prefix,
                FirstName = FirstName,
                MiddleName = MiddleName,
                LastName = LastName,
                Suffix = Suffix,
            }
        }.WithMeta(Context, Input).Create();
    }
}
