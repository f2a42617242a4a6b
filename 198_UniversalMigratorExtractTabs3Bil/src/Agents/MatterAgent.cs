/*
 * Turns each cached matter record into several migration packets: the matter itself, up to three
 * notes, links to three attorney roles, a link to a related contact, and a link to an office. Each
 * section runs only when its own include option is enabled, so any mix of packets can be produced.
 * Foreign keys on the matter are resolved through the contact, employee and office caches. Every
 * child packet points back to the matter through the same string Id, so the matter and its
 * children stay joined after migration.
 */
using System;
using System.Linq;
using System.Threading;
using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract;
using UniversalMigrator.Utility;

using UniversalMigrator.Storage;
using UniversalMigrator.Extract.Legacy;
using StringExtensions = System.StringExtensions_NullAndEmpty;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;
using UniversalMigrator.Extract.Tabs3Billing.Caching;

namespace UniversalMigrator.Extract.Tabs3Billing.Agents;

class MatterAgent : Agent<Matter, Include_Any>
{
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_MatterNote Include_MatterNote { protected get; init; }
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
    public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { protected get; init; }

    /// <summary>
    /// Lookup caches that turn the matter's raw keys into target ids; GetItemsAsync reads the
    /// matter records themselves from Matters.
    /// </summary>
    public required MatterCache Matters { protected get; init; }
    public required ContactCache_ByRpKey Contacts { protected get; init; }
    public required EmployeeCache_ByEmpl Users { protected get; init; }
    public required OfficeCache_ByReferenceCode Offices { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
    {
        // The numeric key becomes the matter's string id (for example 42 gives "42"). It is reused
        // as the parent or participant id in every packet below.
        string Id = $"{Input.Id}";
        string Table = MigrationDbContextTables.MatterPacket;

        // Holds the same table name as Table. It serves as the participant type and as part of the
        // office link id.
        string MatterType = MigrationDbContextTables.MatterPacket;

        if (Include_Matter.IsEnabled())
        {
            // When no contact matches, FirstOrDefault()?.Id yields null, and string interpolation
            // turns that into "", so ClientContactId is empty rather than null.
            string ClientContactId = $"{Contacts.ByIds[Input.Contact_RpKey].FirstOrDefault()?.Id}";

            PacketStatus Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Closed;

            // Both dates are shifted into the target time zone; Date_Closed stays null for a
            // matter that has no close date.
            yield return new Frame<MatterPacket>()
            {
                Original =
                {
                    Status = Status,
                    Id = Id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    Date_Closed = Input.Date_Closed?.WithTimeZone(TargetTimeZone.Value),
                    Date_Opened = Input.Date_Open.WithTimeZone(TargetTimeZone.Value),
                    ClientContact = { Id = ClientContactId }
                }
            }.Create();
        }

        if (Include_MatterNote.IsEnabled())
        {
            // Three fixed note slots, each pairing a translated label with the matter's text for
            // that slot.
            var Notes = new (string Subject, string? Text)[]
            {
                (Translate.Note1(), Input.Note_1),
                (Translate.Note2(), Input.Note_2),
                (Translate.Note3(), Input.Note_3)
            };

            foreach (var Note in Notes)
            {
                string Subject = Note.Subject;
                string? Text = Note.Text;

                // The id joins the matter id with the slot label, so each slot gets its own id for
                // the same matter. A slot with blank text is given the NoSubject subject instead
                // of its label.
                yield return new Frame<NotePacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, Subject),
                        Subject = Text.IsNotBlank() ? Subject : Translate.NoSubject(),
                        Description = TextMember.FromText(Text),
                        Parent = PolymorphicIds.From(Id, Table)
                    }
                }.CreateIfValid();
            }
        }

        if (Include_MatterParticipatingUser.IsEnabled())
        {
            (bool Flag, string EmployeeId, string Role)[] Users = new (bool Flag, string EmployeeId, string Role)[]
            {
                (Include_MatterParticipatingUser.IsEnabled(), $"{this.Users.ByIds[Input.ResponsibleAttorney_RpKey].FirstOrDefault()?.Id}", CustomFieldDefinitionPacketNames.ResponsibleAttorney),
                (Include_MatterParticipatingUser.IsEnabled(), $"{this.Users.ByIds[Input.ParticipatingAttorney_RpKey].FirstOrDefault()?.Id}", CustomFieldDefinitionPacketNames.AssistingAttorney),
                (Include_MatterParticipatingUser.IsEnabled(), $"{this.Users.ByIds[Input.OriginatingAttorney_RpKey].FirstOrDefault()?.Id}", CustomFieldDefinitionPacketNames.OriginatingAttorney),
            };

            foreach ((bool Flag, string EmployeeId, string Role) in Users)
            {
                if (Flag == false)
                {
                    continue;
                }

                // Combining the matter id with the role gives each role at most one link per
                // matter. The user's participant id is built by joining the employee id with
                // GLOBAL_ID.
                yield return new Frame<MatterParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, Role),
                        Matter = { Id = Id },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = Frame.AggregateId(EmployeeId, Translate.GLOBAL_ID()),
                            Role = Role
                        }
                    }
                }.CreateIfValid();
            }
        }

        if (Include_MatterParticipatingContact.IsEnabled())
        {
            (string ContactId, string MatterId)[] Contacts = new (string ContactId, string MatterId)[]
            {
                ($"{this.Contacts.ByIds[Input.RelatedContact_RpKey].FirstOrDefault()?.Id}", Id),
            };

            foreach ((string ContactId, string MatterId) in Contacts)
            {
                // The link id is built from the matter id alone, which fits the one contact link
                // per matter.
                yield return new Frame<MatterParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(MatterId),
                        Matter = { Id = Id },
                        Participant =
                        {
                            Type = MigrationDbContextTables.ContactPacket,
                            Id = ContactId
                        }
                    }
                }.CreateIfValid();
            }
        }

        if (Include_OfficeParticipatingMatter.IsEnabled())
        {
            // Looks up the office from the matter's office reference code in the Offices cache.
            string OfficeId = GetOfficeId(Offices, Input.OfficeReferenceCode);

            // The id joins the table name with the matter id, giving one office link per matter.
            yield return new Frame<OfficeParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = Frame.AggregateId(MatterType, Id),
                    Office = { Id = OfficeId },
                    Participant =
                    {
                        Type = MatterType,
                        Id = Id
                    }
                }
            }.CreateIfValid();
        }
    }

    protected override IAsyncEnumerable<Matter> GetItemsAsync(CancellationToken Token)
    {
        // Source items are the cache's SafeValues, wrapped as an async sequence.
        return Matters.SafeValues.ToAsyncEnumerable();
    }
}
