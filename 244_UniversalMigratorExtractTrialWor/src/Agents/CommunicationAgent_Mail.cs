/*
 * Turns one Documents_Mail row into up to five frames, yielded lazily in a fixed order: the email
 * Communication, then CommunicationRelatedEntity links for the parent contact, the CaseTable
 * matter and the Intake matter, then a CommunicationRelatedDocumentFile link. Each group is
 * switched by its own required Include_* flag, read through FlagOptions.IsEnabled, and the two
 * matter links share one flag. Every frame is keyed from the single mail id built by
 * Id_Documents_Mail, which is how the link packets, and the participant packets from the
 * mail-address agent, point back to this communication.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TrialWorks.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.FrameExtensions;
using IAsyncEnumerable = System.Collections.Generic.IAsyncEnumerable<object?>;

namespace UniversalMigrator.Extract.TrialWorks.Agents;

//
// COMMUNICATION — EMAIL
//
// Converts Documents_Mail rows (always email) into a Communication packet,
// CommunicationRelatedEntity packets for the related contact and matters,
// and a CommunicationRelatedDocumentFile packet.
//
internal class CommunicationAgent_Mail : Agent<Documents_Mail, Include_Any>
{
    /// <summary>
    /// Switches the Communication packet; being required and init-only, it must be set when the
    /// agent is created, and only this class or subclasses can read it.
    /// </summary>
    public required Include_Communication Include_Communication { protected get; init; }

    /// <summary>
    /// Switches the one related-contact link built from Parent_ContactId_Contacts.
    /// </summary>
    public required Include_CommunicationRelatedContact Include_CommunicationRelatedContact { protected get; init; }

    /// <summary>
    /// Switches both matter links, the CaseTable one and the Intake one; neither has a separate
    /// switch.
    /// </summary>
    public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }

    public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }

    protected override async IAsyncEnumerable ConvertItemAsync(Documents_Mail Input, QueryExtractorInputContext InputContext)
    {
        // Id
        var id_Documents_Mail = Id_Documents_Mail(Input.Id);

        // The related-entity and document-file packets below do not depend on this flag, so with
        // it off they still reference a communication id this run does not emit.
        if (FlagOptions.IsEnabled(Include_Communication, false))
        {
            // Kind
            var kind = CommunicationPacketKind.Email;

            // Subject
            var subject = Input.Subject;

            // Body — Documents_Mail stores the mail text inline.
            var body_Text = Input.Body;

            // Date — Sent is used as the start of the communication's date range.
            var date_From = Input.Sent;

            // Frame
            yield return new Frame<CommunicationPacket>
            {
                Original =
                {
                    Id = id_Documents_Mail,
                    Kind = kind,
                    Subject = subject,
                    Body =
                    {
                        Text = body_Text
                    },
                    Date =
                    {
                        From = date_From
                    }
                }
            }.CreateIfValid();
        }

        // Related contact (Contacts) and matters (CaseTable, Intake)
        var relatedEntities = new (bool Enabled, string? Id, string Table)[]
        {
            (FlagOptions.IsEnabled(Include_CommunicationRelatedContact, false),
                Id_Contact_Contacts(Input.Parent_ContactId_Contacts),
                MigrationDbContextTables.ContactPacket),
            (FlagOptions.IsEnabled(Include_CommunicationRelatedMatter, false),
                Id_Matter_CaseTable(Input.Parent_MatterId_CaseTable),
                MigrationDbContextTables.MatterPacket),
            (FlagOptions.IsEnabled(Include_CommunicationRelatedMatter, false),
                Id_Matter_Intake(Input.Parent_MatterId_Intake),
                MigrationDbContextTables.MatterPacket)
        };

        // Each tuple yields at most one frame, keyed by the aggregate of the mail id and its
        // related id, so a mail with a contact and two matters gives up to three link packets.
        foreach (var (enabled, id_Related, table_Related) in relatedEntities)
        {
            if (!enabled)
            {
                // Skipping one tuple leaves the rest untouched, so turning off the contact link
                // still emits the matter links.
                continue;
            }

            // Packet.Id
            var id_CommunicationRelatedEntity = Frame.AggregateId(id_Documents_Mail, id_Related);

            // RelatedTo — polymorphic reference to the related contact or matter
            var relatedTo = PolymorphicIds.From(id_Related, table_Related);

            // Frame
            yield return new Frame<CommunicationRelatedEntityPacket>
            {
                Original =
                {
                    Id = id_CommunicationRelatedEntity,
                    Communication =
                    {
                        Id = id_Documents_Mail
                    },
                    RelatedTo = relatedTo
                }
            }.CreateIfValid();
        }

        // Include_CommunicationRelatedDocumentFile
        if (FlagOptions.IsEnabled(Include_CommunicationRelatedDocumentFile, false))
        {
            // The document file, the communication and the packet all reuse the mail id, so the
            // mail row stands as its own document file and each mail gets at most one such link.
            var id_DocumentFile = id_Documents_Mail;
            var id_Communication = id_Documents_Mail;

            // Packet.Id
            var id_CommunicationRelatedDocumentFile = id_Documents_Mail;

            // Frame
            yield return new Frame<CommunicationRelatedDocumentFilePacket>
            {
                Original =
                {
                    Id = id_CommunicationRelatedDocumentFile,
                    Communication =
                    {
                        Id = id_Communication,
                        Kind = CommunicationRelatedDocumentFilePacketKind.Email
                    },
                    DocumentFile =
                    {
                        Id = id_DocumentFile,
                        Kind = CommunicationRelatedDocumentFilePacketKind.Email
                    }
                }
            }.CreateIfValid();
        }
    }
}
