/*
 * Turns each legacy Vendor row into a stream of migration packets: an organization contact, its
 * phone and fax numbers, a postal address, matter participation, a responsible-attorney link,
 * custom field values and membership in the vendor category. Each group sits behind its own
 * Include_* flag, so a disabled group emits nothing while the others still share one contact id
 * derived from the vendor id. Child packets point back to that id under the contact packet type.
 * Every packet except the category membership gets metadata through WithMeta, and StateCache
 * supplies the region code for the address.
 */
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Models;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.All;
using UniversalMigrator.Agents.Flags;
using UniversalMigrator.Extract.ObleLin.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Agents;

class VendorAgent : Agent<Vendor, Include_Any>
{
    /// <summary>
    /// Each required flag gates one packet group in ConvertItemAsync, and the init-only setters fix
    /// the flags once the agent is built.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required Include_ContactRelatedUser Include_ContactRelatedUser { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
    /// <summary>
    /// Read only to map the vendor's StateId to a region reference code.
    /// </summary>
    public required StateCache Cache { protected get; init; }

    /// <summary>
    /// An async iterator, so packets are produced lazily and in a fixed order as the caller
    /// enumerates; an input with every flag off yields nothing.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Vendor Input, QueryExtractorInputContext InputContext)
    {
        // Used directly as the Id of the contact, address, matter and related-user packets, and
        // folded into the ids of the phone, custom field and category packets.
        string ContactId = GetVendorId(Input.Id);
        string PolymorphicType = MigrationDbContextTables.ContactPacket;

        if (Include_Contact.IsEnabled())
        {
            yield return new ContactPacket()
            {
                Id = ContactId,
                Kind = ContactPacketKind.Organization,
                ReferenceCode = Input.ReferenceCode,
                FullName = Input.FullName,
            }.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).Create();
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // Phone comes before Fax, and each id joins ContactId with the kind's name, so one
            // vendor gets two distinct phone ids; a packet is built for both entries whether or
            // not the number is filled in.
            foreach ((string PhoneNumber, PhoneAddressPacketKind PhoneKind) in new[]
            {
                (Input.Phone, PhoneAddressPacketKind.Phone),
                (Input.Fax, PhoneAddressPacketKind.Fax),
            })
            {
                yield return new PhoneAddressPacket()
                {
                    Id = Frame.AggregateId(ContactId, $"{PhoneKind}"),
                    Kind = PhoneKind,
                    Location = AddressPacketLocation.Work,
                    PhoneNumber = PhoneNumber,
                    Parent = PolymorphicIds.From(ContactId, PolymorphicType),
                }.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).CreateIfValid();
            }
        }

        if (Include_ContactPostalAddress.IsEnabled())
        {
            // The value is null when ById is not loaded or has no state for StateId, so the
            // address is built with a null Region instead of throwing.
            string? RegionReferenceCode = Cache.ById?.GetValueOrDefault(Input.StateId)?.ReferenceCode;
            // Streets 1 to 4 go to WithStreets in order before the metadata is attached.
            yield return new PostalAddressPacket()
            {
                Id = ContactId,
                AttentionTo = Input.AttentionTo,
                City = Input.City,
                Region = RegionReferenceCode,
                PostalCode = Input.PostalCode,
                Country = Input.Country,
                Parent = PolymorphicIds.From(ContactId, PolymorphicType),
            }.WithStreets(new[]
            {
                Input.Street_1,
                Input.Street_2,
                Input.Street_3,
                Input.Street_4,
            }).WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).CreateIfValid();
        }

        if (Include_MatterParticipatingContact.IsEnabled())
        {
            // Links the contact to the matter derived from the vendor's KeyFieldId, with the
            // participant typed as a contact packet.
            yield return new MatterParticipatingEntityPacket()
            {
                Id = ContactId,
                Matter = { Id = GetKeyFieldId(Input.KeyFieldId) },
                Participant = { Type = (MigrationDbContextTables.ContactPacket), Id = ContactId },
            }.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).CreateIfValid();
        }

        if (Include_ContactRelatedUser.IsEnabled())
        {
            // The parent is the vendor contact and the child is the user resolved from EmployeeId;
            // both use the ResponsibleAttorney name as their kind, and the child also uses it as
            // its role.
            yield return new ContactRelatedEntityPacket
            {
                Id = ContactId,
                Parent =
                {
                    Type = PolymorphicType,
                    Id = ContactId,
                    Kind = CustomFieldDefinitionPacketNames.ResponsibleAttorney,
                },
                Child =
                {
                    Type = MigrationDbContextTables.UserPacket,
                    Id = GetUserId(Input.EmployeeId),
                    Kind = CustomFieldDefinitionPacketNames.ResponsibleAttorney,
                    Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney,
                },
            }.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).CreateIfValid();
        }

        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // Holds eleven name/value pairs: the first four turn legacy ids into preset ids scoped
            // to the contact type, and the other seven are raw fields converted with StringValue.
            foreach ((string CustomFieldName, string? ValueReferenceCode) in new[]
            {
                (CustomFieldDefinitionPacketNames.Currency, GetCustomPresetCurrencyId(PolymorphicType, Input.Custom_CurrencyId)),
                (Custom_Contact_VendorType, GetCustomPresetVendorTypeId(PolymorphicType, Input.Custom_VendorTypeId)),
                (Custom_Contact_TaxReturnType, GetCustomPresetTaxReturnTypeId(PolymorphicType, Input.Custom_TaxReturnTypeId)),
                (Custom_Contact_Toe, GetCustomPresetToeId(PolymorphicType, Input.Custom_ToeId)),
                (Custom_Contact_DiscountDays, CustomFieldValuePacket.StringValue(Input.Custom_DiscountDays)),
                (Custom_Contact_PaymentDays, CustomFieldValuePacket.StringValue(Input.Custom_PaymentDays)),
                (Custom_Contact_Print1Check, CustomFieldValuePacket.StringValue(Input.Custom_Print1Check)),
                (Custom_Contact_RemitToVendor, CustomFieldValuePacket.StringValue(Input.Custom_RemitToVendor)),
                (Custom_Contact_EINUsed, CustomFieldValuePacket.StringValue(Input.Custom_EINUsed)),
                (Custom_Contact_W9, CustomFieldValuePacket.StringValue(Input.Custom_W9)),
                (Custom_Contact_DiscountPercent, CustomFieldValuePacket.StringValue(Input.Custom_DiscountPercent)),
            })
            {
                // Definitions are scoped by the contact type, so a given field name resolves to
                // the same definition id for every vendor.
                string CustomFieldDefinitionId = GetCustomDefinitionId(PolymorphicType, CustomFieldName);
                // Joining the definition id with ContactId keeps one value per field per contact.
                yield return new CustomFieldValuePacket()
                {
                    Id = Frame.AggregateId(CustomFieldDefinitionId, ContactId),
                    Value = ValueReferenceCode,
                    Parent = PolymorphicIds.From(ContactId, PolymorphicType),
                    CustomFieldDefinition = { Id = CustomFieldDefinitionId },
                }.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).CreateIfValid();
            }
        }

        if (Include_ContactCategoryParticipatingContact.IsEnabled())
        {
            // Uses the static Vendor category, so every vendor joins the same category.
            string ContactCategoryId = GetStaticContactCategoryId(ContactCategoryPacketNames.Vendor);
            // Unlike the other packets, this one gets no WithMeta and uses Create rather than
            // CreateIfValid.
            yield return new ContactCategoryParticipatingEntityPacket
            {
                Id = Frame.AggregateId(ContactCategoryId, ContactId),
                ContactCategory = { Id = ContactCategoryId },
                Participant = { Type = PolymorphicType, Id = ContactId },
            }.Create();
        }
    }
}
