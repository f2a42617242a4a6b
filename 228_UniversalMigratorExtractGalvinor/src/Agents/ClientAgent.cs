/*
 * Turns one legacy client record into a lazy stream of migration packets: a contact, then its
 * postal address, phone numbers, email, originating-attorney link, office and category
 * memberships, and custom field values. Each group is switched on or off by its own injected
 * Include_ property, and every packet links back to the contact through one id derived from the
 * client id. The Configs cache decides, for six customizable fields, whether a value goes into a
 * dedicated packet or into a generic custom field value. Within the shown code the two routes are
 * exclusive for each field, because the custom-field list uses the negated flags.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Galvinor.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galvinor.Agents;

/// <summary>
/// Produces the contact-centered packet set for each Client handed to ConvertItemAsync; the
/// required properties below are its only configuration.
/// </summary>
internal class ClientAgent
    : Agent<Client, Include_Any>
{
    /// <summary>
    /// Required init-only switches, readable only here and in subclasses; each one gates exactly
    /// one block of ConvertItemAsync.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactRelatedUser Include_ContactRelatedUser { protected get; init; }
    public required Include_OfficeParticipatingContact Include_OfficeParticipatingContact { protected get; init; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    /// <summary>
    /// When Value is null, all six flags computed below fall back to false, so the six customizable
    /// fields all travel through the custom field value block instead of their dedicated packets.
    /// </summary>
    public required CustomFieldDefinitionCache_Default Configs { protected get; init; }

    /// <summary>
    /// Yields packets in a fixed order (contact, address, phones, email, related user, offices,
    /// categories, custom fields); nothing runs until the caller enumerates, and the order changes
    /// only by which blocks are enabled.
    /// </summary>
    protected override async IAsyncEnumerable<object?> ConvertItemAsync(Client Input, QueryExtractorInputContext InputContext)
    {
        // The same contactId serves as the contact's own id and as the parent or participant id of
        // every other packet, which is how the children are joined to the contact.
        var Id = GetClientId(Input.Id);
        var contactId = Id;

        var table_ContactPacket = MigrationDbContextTables.ContactPacket;

        // The flags are read once per record, and each is used twice: positively for a dedicated
        // packet and negated in the custom field list.
        var isCfdOrigAttyDefault = Configs.Value?.IsOrigAttyDefault() ?? false;
        var isCfdClientTypeDefault = Configs.Value?.IsClientTypeDefault() ?? false;
        var isCfdClientGroupDefault = Configs.Value?.IsClientGroupDefault() ?? false;
        var isCfdDepartmentDefault = Configs.Value?.IsDepartmentDefault() ?? false;
        var isCfdLocationDefault = Configs.Value?.IsLocationDefault() ?? false;
        var isCfdEmailDefault = Configs.Value?.IsEmailDefault() ?? false;

        if (Include_Contact.IsEnabled())
        {
            ContactPacket.ParseName(Input.FullName, out var kind, out var firstName, out var middleName, out var lastName, out var prefix, out var suffix);

            // Inactive clients are emitted as Closed contacts; active ones carry no status.
            var status = (Input.IsActive ? PacketStatus.None : PacketStatus.Closed);
            var result = new Frame<ContactPacket>()
            {
                Original =
                {
                    Status = status,

                    Id = contactId,
                    Kind = kind,
                    ReferenceCode = Input.ReferenceCode,
                    FullName = Input.FullName,
                    Prefix = firstName,
                    FirstName = middleName,
                    MiddleName = lastName,
                    LastName = prefix,
                    Suffix = suffix
                }
            }.Create();

            // The contact packet comes from Create rather than CreateIfValid, so it is yielded
            // whenever the block is enabled, while every later packet goes through CreateIfValid.
            yield return result;
        }

        // The address reuses contactId as its own Id, giving at most one postal address per
        // contact; the four street lines are passed together to WithStreets.
        if (Include_ContactPostalAddress.IsEnabled())
        {
            yield return new Frame<PostalAddressPacket>
            {
                Original =
                {
                    Id = contactId,
                    Parent = PolymorphicIds.From(contactId, table_ContactPacket),
                }
            }.WithStreets([Input.Street_1, Input.Street_2, Input.Street_3, Input.Street_4])
            .CreateIfValid();
        }

        // Four fixed phone slots. DisplayOrder is also the id suffix, so for contact X the fax
        // gets PrefixId(X, 4), and the ids stay distinct even when two slots hold the same number.
        if (Include_ContactPhoneNumber.IsEnabled())
        {
            (string Number, PhoneAddressPacketKind Kind, AddressPacketLocation Location, int DisplayOrder ) [] phoneDefinitions =
                [
                    (Input.Phone_Business, PhoneAddressPacketKind.Regular, AddressPacketLocation.Work, 1),
                    (Input.Phone_Home, PhoneAddressPacketKind.Regular, AddressPacketLocation.Home, 2),
                    (Input.Phone_Mobile, PhoneAddressPacketKind.Regular, AddressPacketLocation.Mobile, 3),
                    (Input.Phone_Fax, PhoneAddressPacketKind.Fax, AddressPacketLocation.Work, 4),
                ];
            foreach (var phoneDefinition in phoneDefinitions)
            {
                var number = phoneDefinition.Number;
                var kind = phoneDefinition.Kind;
                var location = phoneDefinition.Location;
                var displayOrder = phoneDefinition.DisplayOrder;

                // Each slot is passed through CreateIfValid on its own, so one rejected number
                // does not stop the other slots.
                yield return new Frame<PhoneAddressPacket>
                {
                    Original =
                        {
                            Id = Frame.PrefixId(contactId, displayOrder),
                            Kind = kind,
                            DisplayOrder = displayOrder,
                            Location = location,
                            PhoneNumber = number,
                            Parent = PolymorphicIds.From(contactId, table_ContactPacket),
                        }
                }.CreateIfValid();
            }
        }

        // Email becomes an address packet only when the email field is in its default form;
        // otherwise the same value is emitted as a custom field value further down.
        if (Include_ContactEmailAddress.IsEnabled()
            && isCfdEmailDefault)
        {
            yield return new Frame<EmailAddressPacket>
            {
                Original =
                {
                    Id = contactId,
                    Location = AddressPacketLocation.Work,
                    Value = Input.Custom_Contact_Email,
                    Parent = PolymorphicIds.From(contactId, table_ContactPacket),
                }
            }.CreateIfValid();
        }

        if (Include_ContactRelatedUser.IsEnabled()
            && isCfdOrigAttyDefault)
        {
            // The attorney lookup runs only inside this block; the custom field list performs it
            // again on its own.
            var originatingAttorneyId = GetOriginatingAttorneyId(Input.Custom_Contact_Originating_Attorney);

            // The link id aggregates the contact and attorney ids, so each contact/attorney pair
            // gets its own id, and the attorney appears as a UserPacket child in the
            // originating-attorney role.
            yield return new Frame<ContactRelatedEntityPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId([contactId, originatingAttorneyId]),
                    Parent =
                    {
                        Type = table_ContactPacket,
                        Id = contactId
                    },
                    Child =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = originatingAttorneyId,
                        Kind = CustomFieldDefinitionPacketNames.OriginatingAttorney,
                        Role = CustomFieldDefinitionPacketNames.OriginatingAttorney,
                    }
                }
            }.CreateIfValid();
        }

        // Pairs of a flag and an office id, one for department and one for location. Both lookups
        // run before filtering, even when a flag is false and the id goes unused.
        if (Include_OfficeParticipatingContact.IsEnabled())
        {
            var pairs = new[]
            {
                    (isCfdDepartmentDefault, GetDepartmentId(table_ContactPacket, Input.Custom_Contact_Department)),
                    (isCfdLocationDefault, GetLocationId(table_ContactPacket, Input.Custom_Contact_Location)),
                };

            foreach (var (doCreate, defaultAddressId) in pairs)
            {
                if (!doCreate)
                {
                    continue;
                }

                // The id is PrefixId(contactId, office id), so a contact's department and location
                // memberships stay distinct as long as the two office ids differ.
                yield return new Frame<OfficeParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.PrefixId(contactId, defaultAddressId),
                        Office =
                        {
                            Id = defaultAddressId
                        },
                        Participant =
                        {
                            Type = table_ContactPacket,
                            Id = contactId
                        },
                    }
                }.CreateIfValid();
            }
        }

        // Same pattern as the office block, with client type and client group as contact
        // categories.
        if (Include_ContactCategoryParticipatingContact.IsEnabled())
        {
            var pairs = new[]
            {
                    (isCfdClientTypeDefault, GetClientTypeId(Input.Custom_Contact_ClientType)),
                    (isCfdClientGroupDefault, GetClientGroupId(Input.Custom_Contact_ClientGroup)),
                };

            foreach (var (doCreate, defaultAddressId) in pairs)
            {
                if (!doCreate)
                {
                    continue;
                }

                // Note the order is category id first, then contactId, in the aggregate id.
                yield return new Frame<ContactCategoryParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId([defaultAddressId, contactId]),
                        ContactCategory =
                        {
                            Id = defaultAddressId
                        },
                        Participant =
                        {
                            Type = table_ContactPacket,
                            Id = contactId
                        },
                    }
                }.CreateIfValid();
            }
        }

        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // The next bill date is moved to the target time zone before it is turned into a
            // string, so the stored value reflects that zone.
            var contactNextBillDate = Input.Custom_Contact_NextBillDate.WithTimeZone(TargetTimeZone.Value);

            // Triples of (emit flag, value, column name). The first six entries are the negated
            // defaults, so each of those fields appears here only when it was not emitted as a
            // dedicated packet. All later entries are always emitted, with non-string inputs
            // converted by StringValue. The position of the first six matters, because the lookup
            // below slices pairs[..6].
            var pairs = new[]
            {
                    (!isCfdOrigAttyDefault, GetOriginatingAttorneyId(Input.Custom_Contact_Originating_Attorney), CustomizableFields.OrigAtty.Column),
                    (!isCfdClientTypeDefault, GetClientTypeId(Input.Custom_Contact_ClientType), CustomizableFields.ClientType.Column),
                    (!isCfdClientGroupDefault, GetClientGroupId(Input.Custom_Contact_ClientGroup), CustomizableFields.ClientGroup.Column),
                    (!isCfdDepartmentDefault, GetDepartmentId(table_ContactPacket, Input.Custom_Contact_Department), CustomizableFields.Department.Column),
                    (!isCfdLocationDefault, GetLocationId(table_ContactPacket, Input.Custom_Contact_Location), CustomizableFields.Location.Column),
                    (!isCfdEmailDefault, Input.Custom_Contact_Email, CustomizableFields.Email.Column),

                    (true, GetReferredById(Input.Custom_Contact_ReferredBy), CustomFieldDefinitionPacketNames.ReferredBy_Name),
                    (true, Input.Custom_Contact_ContactPerson, Custom_Contact_ContactPerson),
                    (true, Input.Custom_Contact_AltId, Custom_Contact_AltId),
                    (true, CustomFieldValuePacket.StringValue(Input.Custom_Contact_BillThreshold_BillAfterDays), Custom_Contact_BillThreshold_BillAfterDays),
                    (true, CustomFieldValuePacket.StringValue(Input.Custom_Contact_BillingInterval), Custom_Contact_BillingInterval),
                    (true, CustomFieldValuePacket.StringValue(Input.Custom_Contact_CaseRate), Custom_Contact_CaseRate),
                    (true, CustomFieldValuePacket.StringValue(Input.Custom_Contact_CeilingOnFees), Custom_Contact_CeilingOnFees),
                    (true, CustomFieldValuePacket.StringValue(Input.Custom_Contact_DiscountOnFees), Custom_Contact_DiscountOnFees),
                    (true, CustomFieldValuePacket.StringValue(Input.Custom_Contact_FeeArrangement_Unknown), Custom_Contact_FeeArrangement_Unknown),
                    (true, CustomFieldValuePacket.StringValue(Input.Custom_Contact_InstallmentPaymentAmount), Custom_Contact_InstallmentPaymentAmount),
                    (true, CustomFieldValuePacket.StringValue(Input.Custom_Contact_MinimumRetainerBalance), Custom_Contact_MinimumRetainerBalance),
                    (true, CustomFieldValuePacket.StringValue(Input.Custom_Contact_PromptPaymentDays), Custom_Contact_PromptPaymentDays),
                    (true, CustomFieldValuePacket.StringValue(Input.Custom_Contact_PromptPaymentDiscountPercent), Custom_Contact_PromptPaymentDiscountPercent),
                    (true, CustomFieldValuePacket.StringValue(Input.Custom_Contact_RateOrAmount), Custom_Contact_RateOrAmount),
                    (true, CustomFieldValuePacket.StringValue(Input.Custom_Contact_ReplenishmentAmount), Custom_Contact_ReplenishmentAmount),
                    (true, CustomFieldValuePacket.StringValue(Input.Custom_Contact_TaxCeiling), Custom_Contact_TaxCeiling),
                    (true, CustomFieldValuePacket.StringValue(Input.Custom_Contact_Threshold_Amount), Custom_Contact_Threshold_Amount),
                    (true, CustomFieldValuePacket.StringValue(Input.Custom_Contact_RateSchedule), Custom_Contact_RateSchedule),
                    (true, CustomFieldValuePacket.StringValue(Input.Custom_Contact_ThresholdDays), Custom_Contact_ThresholdDays),
                    (true, CustomFieldValuePacket.StringValue(contactNextBillDate), Custom_Contact_NextBillDate),
                };

            // The foreach deconstructs each triple; entries with a false flag are skipped before
            // any definition lookup.
            foreach (var (doCreate, fieldValue, columnName) in pairs)
            {
                if (!doCreate)
                {
                    continue;
                }

                // The definition is found by the contact table and the column name. That means
                // each name in the list must match a defined custom field column: the first six
                // are renamed labels, defined under the ordinary prefix, the rest static fields.
                var customFieldDefinitionId = pairs[..6].Any(x => x.Item3 == columnName) ? GetCustomFieldDefinitionId(table_ContactPacket, columnName) : GetStaticCustomFieldDefinitionId(table_ContactPacket, columnName);

                // The id prefixes the definition id onto contactId, giving one value id per field
                // per contact. The value is parented to the contact, and CreateIfValid decides
                // whether it is emitted.
                yield return new Frame<CustomFieldValuePacket>()
                {
                    Original =
                    {
                        Id = Frame.PrefixId(customFieldDefinitionId, contactId),
                        Value = fieldValue,
                        Parent = PolymorphicIds.From(contactId, table_ContactPacket),
                        CustomFieldDefinition =
                        {
                            Id = customFieldDefinitionId,
                        },
                    }
                }.CreateIfValid();
            }
        }
    }
}
