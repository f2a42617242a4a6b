/*
 * Turns one legacy contact record into a stream of migration packets: the contact itself, one
 * category-membership packet per entry in its Codes, a note built from its memo, and custom field
 * values for two fixed keys. Each of the four sections runs only when its matching Include option
 * is enabled, so any mix of them can be produced. Every packet links back to the contact through
 * ContactId and the ContactPacket polymorphic type name. Created and updated timestamps are
 * re-zoned with TargetTimeZone.Value.
 */
using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters.Agents;

class ContactAgent : Agent<Contact, Include_Any>
{
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
    {

        // A null Id becomes an empty string, so every id aggregated from ContactId below is still
        // built from a string.
        string ContactId = Input.Id ?? "";
        // The same type name is used as the Participant type, the note and custom value parent
        // type, and the custom field definition key.
        string PolymorphicType = MigrationDbContextTables.ContactPacket;

        if (Include_Contact.IsEnabled())
        {
            bool IsCompany = Input.IsCompany;
            // A record with no first, middle or last name is treated as a company even if its
            // IsCompany flag is false.
            if (Input.FirstName.IsBlank() && Input.MiddleName.IsBlank() && Input.LastName.IsBlank()) IsCompany = true;

            string? FullName = Input.FullName;

            // The company name is used only when FullName is blank and the record counts as a
            // company. For example, blank names with Company "Acme" give Kind Company and FullName
            // "Acme".
            if (FullName.IsBlank() && IsCompany) FullName = Input.Company;

            Frame<ContactPacket> Output_ContactPacket = new Frame<ContactPacket>()
            {
                Original =
                {
                    Id = ContactId,
                    Kind = IsCompany ? ContactPacketKind.Company : ContactPacketKind.Individual,
                    ReferenceCode = Input.Display_Number,

                    FullName = FullName,
                    Prefix = Input.Prefix,
                    FirstName = Input.FirstName,
                    MiddleName = Input.MiddleName,
                    LastName = Input.LastName,
                    Suffix = Input.Suffix,
                    Title = Input.Title,

                    Created = { At = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value) },
                    Updated = { At = Input.Updated_At_Local.WithTimeZone(TargetTimeZone.Value) },
                },
            }.Create();

            yield return Output_ContactPacket;
        }

        if (Include_ContactCategoryParticipatingContact.IsEnabled())
        {
            // Codes holds category ids; each one links this contact to that category.
            foreach ((int Index, string ContactCategoryId) in Input.Codes.WithIndexes())
            {
                // The id combines the contact id with the code's position rather than the category
                // id, so the same category listed twice gets two distinct ids, and reordering
                // Codes changes them.
                Frame<ContactCategoryParticipatingEntityPacket>? Output_ContactCategoryParticipatingContactPacket = new Frame<ContactCategoryParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId([ ContactId, $"{Index}" ]),
                        ContactCategory = { Id = ContactCategoryId },
                        Participant = { Type = PolymorphicType, Id = ContactId },
                    },
                }.CreateIfValid();

                yield return Output_ContactCategoryParticipatingContactPacket;
            }
        }

        if (Include_ContactNote.IsEnabled())
        {
            // The note id is keyed by the contact record type plus the raw Input.Id, so each
            // contact has at most one memo note.
            Frame<NotePacket>? Output_ContactNote = new Frame<NotePacket>()
            {
                Original =
                {
                    Id = Frame.AggregateId([ RecordTypes.Contact, Input.Id ]),
                    Description = Input.Memo.FromText(),
                    Parent = PolymorphicIds.From(ContactId, PolymorphicType),
                    Created = { At = Input.Created_At_Local.WithTimeZone(TargetTimeZone.Value) },
                    Updated = { At = Input.Updated_At_Local.WithTimeZone(TargetTimeZone.Value) },
                },
            }.CreateIfValid();

            yield return Output_ContactNote;
        }

        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // Each tuple pairs a status and a custom field key with the contact's value for it;
            // both entries carry the Disabled status.
            foreach ((PacketStatus Status, string CfdSk, string Value) in new[]
            {
                (PacketStatus.Disabled, PcLaw_Contact_Id, Input.PcLaw_Contact_Id),
                (PacketStatus.Disabled, PCLaw_Contact_ReferenceCode, Input.PcLaw_Contact_ReferenceCode),
            })
            {
                // The value id is per contact and key, while the definition id depends only on the
                // type and key, so all contacts share one definition per key.
                Frame<CustomFieldValuePacket>? Output_CustomFieldValue = new Frame<CustomFieldValuePacket>()
                {
                    Original =
                    {
                        Status = Status,
                        Id = Frame.AggregateId([ ContactId, CfdSk ]),
                        Value = Value,
                        Parent = PolymorphicIds.From(ContactId, PolymorphicType),
                        CustomFieldDefinition = { Id = Frame.AggregateId([ PolymorphicType, CfdSk ]) },
                    },
                }.CreateIfValid();

                yield return Output_CustomFieldValue;
            }
        }
    }
}
