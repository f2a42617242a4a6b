/*
 * Turns one legacy contact record into up to five packets: the contact itself, a work phone
 * number, a work email address, a link to a matter, and membership in a contact group. Each packet
 * is produced only when its include setting allows it. Every packet uses the same contact id
 * derived from the record's Id. The record's KeyFieldId is read twice: once for a parent type,
 * which decides whether the matter link or the group membership is produced, and once for the id
 * of that matter or group.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ObleLin.Agents;

internal class ContactAgent
    : Agent<Legacy.Contact, Include_Any>
{
    /// <summary>
    /// Each Include_ property gates one of the packets yielded below. The first three are checked
    /// with IsEnabled, and the last two with Includes_Parent.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }

    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }

    public required KeyFieldCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Contact? Input, QueryExtractorInputContext InputContext)
    {
        // This id is the Id of every packet below, and the phone and email packets point back to
        // it as their parent, so they all share one key.
        var ContactId = this.GetKeyFieldContactId(Input.Id);
        // The parent type and KeyFieldId both come from Input.KeyFieldId. The type decides whether
        // the matter block or the group block runs, and the id names that matter or group.
        var ParentType = this.GetParentType(Input.KeyFieldId);
        var KeyFieldId = this.GetKeyFieldId(Input.KeyFieldId);

        // The contact packet goes through Create, while every other packet below goes through
        // CreateIfValid.
        if (this.Include_Contact.IsEnabled())
            yield return new Frame<ContactPacket>()
            {
                Original =
                {
                    Id = ContactId,
                    Kind = ContactPacketKind.Person,
                    FullName = Input.FullName,
                    Title = Input.Title,
                }
            }
            .Create();

        if (this.Include_ContactPhoneNumber.IsEnabled())
            yield return new Frame<PhoneAddressPacket>()
            {
                Original =
                {
                    Id = ContactId,
                    Kind = PhoneAddressPacketKind.Contact,
                    Location = AddressPacketLocation.Work,
                    PhoneNumber = Input.Phone,
                    Extension = Input.Extension,
                    Parent = PolymorphicIds.FromContact(ContactId),
                }
            }
            .CreateIfValid();

        if (this.Include_ContactEmailAddress.IsEnabled())
            yield return new Frame<EmailAddressPacket>()
            {
                Original =
                {
                    Id = ContactId,
                    Location = AddressPacketLocation.Work,
                    Value = Input.Email,
                    Parent = PolymorphicIds.FromContact(ContactId),
                }
            }
            .CreateIfValid();

        // Emits only when the key field's parent type is one this include accepts, so the contact
        // is linked to matter KeyFieldId as a participant.
        if (this.Include_MatterParticipatingContact.Includes_Parent(ParentType))
            yield return new Frame<MatterParticipatingEntityPacket>()
            {
                Original =
                {
                    Id = ContactId,
                    Matter = { Id = KeyFieldId },
                    Participant =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = ContactId,
                    },
                }
            }
            .CreateIfValid();

        // The group is addressed in the ContactPacket table by KeyFieldId, so the group is itself
        // a contact, and this contact is added as its GroupMember child.
        if (this.Include_ContactRelatedContact.Includes_Parent(ParentType))
            yield return new Frame<ContactRelatedEntityPacket>()
            {
                Original =
                {
                    Id = ContactId,
                    Parent =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = KeyFieldId,
                        Kind = ContactRelatedEntityPacketKind.Group,
                    },
                    Child =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = ContactId,
                        Kind = ContactRelatedEntityPacketKind.GroupMember,
                    },
                }
            }
            .CreateIfValid();
    }
}
