/*
 * Turns one source Entity record into a lazily yielded stream of migration frames. In order these
 * are a contact, its postal, email and phone addresses, category links, a note, an employer link
 * and custom field values, then, for entities where IsMatter() holds, a matter, its client
 * participant and class tag links. Each group is produced only when its Include_* switch reports
 * IsEnabled. Every child frame points back to the contact through contactId and the contact table
 * name, so all groups share the ids computed at the top of ConvertItemAsync. The SalesReps cache
 * is read only when resolving the sales rep custom field.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.QuickbooksDb.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents;

/// <summary>
/// Keeps no mutable fields, only the switches and cache below; because they are required and
/// init-only, every one must be supplied in the object initializer and cannot change afterwards,
/// and their protected getters keep them readable only here and in subclasses.
/// </summary>
class EntityAgent : Agent<Entity, Include_Any>
{
    // contact
    public required Include_Contact Include_Contact { protected get; init; }
    /// <summary>
    /// Gates the four postal address frames: bill address, ship address, bill address block and
    /// ship address block.
    /// </summary>
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    /// <summary>
    /// Gates two email frames, the primary address and the Cc address.
    /// </summary>
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    /// <summary>
    /// Gates four phone frames: phone, alternate phone, fax and the labelled additional value.
    /// </summary>
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    /// <summary>
    /// Gates two category links per entity, one from the entity type and one from the contact
    /// category.
    /// </summary>
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
    /// <summary>
    /// Gates the single employer/employee link built from the entity's parent id.
    /// </summary>
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
    /// <summary>
    /// Gates fifteen custom field value frames, one per entry in the key/value table in
    /// ConvertItemAsync.
    /// </summary>
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    // matter
    public required Include_Matter Include_Matter { protected get; init; }
    /// <summary>
    /// Like Include_Matter, this switch has an effect only for entities where IsMatter() is true.
    /// </summary>
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

    // tag
    public required Include_TagRelatedContact Include_TagRelatedContact { protected get; init; }
    /// <summary>
    /// Combined with IsMatter() in the tag loop, so contact tag links can be produced for every
    /// entity but matter tag links only for matters.
    /// </summary>
    public required Include_TagRelatedMatter Include_TagRelatedMatter { protected get; init; }

    /// <summary>
    /// Lookup consulted only by GetEntityIdBySalesRepId for the sales rep custom field.
    /// </summary>
    public required SalesRepCache SalesReps { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        Entity Input,
        QueryExtractorInputContext InputContext)
    {
        // Both ids are nullable; contactId is reused below either as a frame's own Id or as the
        // parent, participant or related reference that ties the frame to this contact.
        string? contactId = GetEntityId(Input.Id);
        // Read only by the employer link and the matter participant, which both point at the
        // parent entity rather than at this one.
        string? contactParentId = GetEntityId(Input.ParentEntityId);
        // Paired with contactId in every polymorphic reference, so changing it changes how all
        // child frames identify their owner.
        string contactTableName = MigrationDbContextTables.ContactPacket;

        // The contact frame ends in Create, whereas every later frame ends in CreateIfValid.
        if (Include_Contact.IsEnabled())
        {
            // Only the kind output is used: it is derived from CompanyName, while the stored name
            // parts come straight from the FirstName, MiddleName and LastName input fields.
            ContactPacket.ParseName(Input.CompanyName, out var kind, out var firstName, out var middleName, out var lastName, out var title, out var suffix);
            // Picks the first non-blank candidate; for example a blank FullName and CompanyName
            // "Acme" give "Acme", and all three blank give null, stored as "" below.
            string? fullName = new[]
            {
                Input.FullName,
                Input.CompanyName,
                Input.Name,
            }
                .WhereIsNotBlank()
                .FirstOrDefault();
            // IsActive true maps to Active and false to Archived; there is no other status for
            // contacts.
            yield return new Frame<ContactPacket>
            {
                Original =
                {
                    Status = Input.IsActive
                        ? PacketStatus.Active
                        : PacketStatus.Archived,
                    Id = contactId!,
                    Kind = kind,
                    FullName = fullName ?? "",
                    Prefix = Input.Salutation,
                    FirstName = Input.FirstName,
                    MiddleName = Input.MiddleName,
                    LastName = Input.LastName,
                    Title = Input.JobTitle,
                }
            }.WithMeta(Input, TargetTimeZone).Create();
        }

        // Bill and ship data each appear twice, once as structured address fields and once as a
        // free-form block, so up to four address frames per contact.
        if (Include_ContactPostalAddress.IsEnabled())
        {
            // Each tuple is positional with thirteen elements, and the block entries pass "" for
            // city, state, postal code, country and reference code because blocks carry only
            // lines.
            foreach (
                var fields in new[]
                {
                    // address
                    (
                        Input.BillAddress_AttentionTo,
                        Input.BillAddress_Street_2,
                        Input.BillAddress_Street_3,
                        Input.BillAddress_Street_4,
                        Input.BillAddress_Street_5,
                        Input.BillAddress_City,
                        Input.BillAddress_State,
                        Input.BillAddress_PostalCode,
                        Input.BillAddress_Country,
                        Input.BillAddressNote,
                        AddressPacketLocation.Office,
                        "Bill To",
                        1
                    ),

                    // address
                    (
                        Input.ShipAddress_AttentionTo,
                        Input.ShipAddress_Street_2,
                        Input.ShipAddress_Street_3,
                        Input.ShipAddress_Street_4,
                        Input.ShipAddress_Street_5,
                        Input.ShipAddress_City,
                        Input.ShipAddress_State,
                        Input.ShipAddress_PostalCode,
                        Input.ShipAddress_Country,
                        Input.ShipAddressNote,
                        AddressPacketLocation.Shipping,
                        "Ship To",
                        2
                    ),

                    // address block
                    (
                        Input.BillAddressBlock_AttentionTo,
                        Input.BillAddressBlock_Line_2,
                        Input.BillAddressBlock_Line_3,
                        Input.BillAddressBlock_Line_4,
                        Input.BillAddressBlock_Line_5,
                        "",
                        "",
                        "",
                        "",
                        "",
                        AddressPacketLocation.Office,
                        "Bill To",
                        3
                    ),

                    // address block
                    (
                        Input.ShipAddressBlock_AttentionTo,
                        Input.ShipAddressBlock_Line_2,
                        Input.ShipAddressBlock_Line_3,
                        Input.ShipAddressBlock_Line_4,
                        Input.ShipAddressBlock_Line_5,
                        "",
                        "",
                        "",
                        "",
                        "",
                        AddressPacketLocation.Shipping,
                        "Ship To",
                        4
                    ),
                }
            )
            {
                // Deconstruction is by position, so any reorder in the tuples above must be
                // mirrored here; most elements are strings, so a mismatch would not be caught by
                // the type checker.
                var (
                    fields_attentionTo,
                    fields_street2,
                    fields_street3,
                    fields_street4,
                    fields_street5,
                    fields_city,
                    fields_state,
                    fields_postalCode,
                    fields_country,
                    fields_referenceCode,
                    fields_addressPacketLocation,
                    fields_subject,
                    fields_displayOrder
                ) = fields;
                yield return new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.PrefixId(contactId, fields_displayOrder),
                        DisplayOrder = fields_displayOrder,
                        ReferenceCode = fields_referenceCode,
                        Subject = fields_subject,
                        Location = fields_addressPacketLocation,
                        AttentionTo = fields_attentionTo,
                        City = fields_city,
                        Region = fields_state,
                        PostalCode = fields_postalCode,
                        Country = fields_country,
                        Parent = PolymorphicIds.From(contactId, contactTableName),
                    }
                }
                .WithStreets(
                    fields_street2,
                    fields_street3,
                    fields_street4,
                    fields_street5
                )
                .WithMeta(Input, TargetTimeZone)
                .CreateIfValid();
            }
        }

        // Email ids reuse display orders 1 and 2, the same numbers the address and phone groups
        // use, but in a different packet type.
        if (Include_ContactEmailAddress.IsEnabled())
        {
            // The first tuple is the primary address; the Cc address is never primary.
            foreach (
                var fields in new[]
                {
                    (
                        Input.Email,
                        IsPrimary: true,
                        DisplayOrder: 1
                    ),
                    (
                        Input.Email_Cc,
                        IsPrimary: false,
                        DisplayOrder: 2
                    ),
                }
            )
            {
                // Deconstruction follows tuple position, matching the three elements above.
                var (
                    fields_emailAddress,
                    fields_isPrimary,
                    fields_displayOrder
                ) = fields;
                // Every email frame is given the Email location regardless of slot.
                yield return new Frame<EmailAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.PrefixId(contactId, fields_displayOrder),
                        DisplayOrder = fields_displayOrder,
                        Location = AddressPacketLocation.Email,
                        IsPrimary = fields_isPrimary,
                        Value = fields_emailAddress,
                        Parent = PolymorphicIds.From(contactId, contactTableName),
                    }
                }
                .WithMeta(Input, TargetTimeZone)
                .CreateIfValid();
            }
        }

        // Phone ids use display orders 1 to 4, so each of the four slots maps to its own id under
        // the same contact.
        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // Only the additional slot carries a label, taken from AdditionalAddressLabel; fax is
            // typed Facsimile, the additional value Other, and the first two Phone.
            foreach (
                var fields in new[]
                {
                    (
                        Input.Phone,
                        AddressPacketLocation.Email,
                        PhoneAddressPacketKind.Phone,
                        "",
                        IsPrimary: true,
                        DisplayOrder: 1
                    ),
                    (
                        Input.Alt_Phone,
                        AddressPacketLocation.Email,
                        PhoneAddressPacketKind.Phone,
                        "",
                        IsPrimary: false,
                        DisplayOrder: 2
                    ),
                    (
                        Input.Fax,
                        AddressPacketLocation.Email,
                        PhoneAddressPacketKind.Facsimile,
                        "",
                        IsPrimary: false,
                        DisplayOrder: 3
                    ),
                    (
                        Input.AdditionalAddressValue,
                        AddressPacketLocation.Email,
                        PhoneAddressPacketKind.Other,
                        Input.AdditionalAddressLabel,
                        IsPrimary: false,
                        DisplayOrder: 4
                    ),
                }
            )
            {
                // Positional deconstruction of the six elements above; label lands in Subject and
                // kind in Kind.
                var (
                    fields_phoneNumber,
                    fields_location,
                    fields_kind,
                    fields_label,
                    fields_isPrimary,
                    fields_displayOrder
                ) = fields;
                yield return new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.PrefixId(contactId, fields_displayOrder),
                        Kind = fields_kind,
                        DisplayOrder = fields_displayOrder,
                        Subject = fields_label,
                        Location = fields_location,
                        IsPrimary = fields_isPrimary,
                        PhoneNumber = fields_phoneNumber,
                        Parent = PolymorphicIds.From(contactId, contactTableName),
                    }
                }
                .WithMeta(Input, TargetTimeZone)
                .CreateIfValid();
            }
        }

        // Produces exactly two category links, so a contact is always tied to a type-derived
        // category and to its own contact category when enabled.
        if (Include_ContactCategoryParticipatingContact.IsEnabled())
        {
            // The first id comes from EntityType via GetContactTypeId, the second from
            // ContactCategoryId via GetContactCategoryId.
            foreach (string contactCategoryId in new[]
            {
                GetContactTypeId(Input.EntityType),
                GetContactCategoryId(Input.ContactCategoryId),
            })
            {
                // AggregateId combines contactId with the category id, so the two links of one
                // contact get separate ids and the same category on different contacts does too.
                yield return new Frame<ContactCategoryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(
                            contactId,
                            contactCategoryId
                        ),
                        ContactCategory =
                        {
                            Id = contactCategoryId,
                        },
                        Participant =
                        {
                            Type = contactTableName,
                            Id = contactId,
                        },
                    }
                }
                .WithMeta(Input, TargetTimeZone)
                .CreateIfValid();
            }
        }

        // At most one note per entity, built from the Notes field.
        if (Include_ContactNote.IsEnabled())
        {
            // The note reuses contactId as its own Id, which is unique only because each entity
            // yields at most one note.
            yield return new Frame<NotePacket>
            {
                Original =
                {
                    Id = contactId!,
                    Description =
                    {
                        Text = Input.Notes,
                    },
                    Parent = PolymorphicIds.From(contactId, contactTableName),
                }
            }
            .WithMeta(Input, TargetTimeZone)
            .CreateIfValid();
        }

        // Models the parent entity as employer and this entity as employee.
        if (Include_ContactRelatedContact.IsEnabled())
        {
            // The link's own Id is contactId, so each entity has at most one employer link; the
            // parent side uses contactParentId.
            yield return new Frame<ContactRelatedEntityPacket>
            {
                Original =
                {
                    Id = contactId!,
                    // employer
                    Parent =
                    {
                        Type = contactTableName,
                        Id = contactParentId!,
                        Kind = ContactRelatedEntityPacketKind.Employer,
                    },
                    // employee
                    Child =
                    {
                        Type = contactTableName,
                        Id = contactId!,
                        Kind = ContactRelatedEntityPacketKind.Employee,
                    },
                }
            }
            .WithMeta(Input, TargetTimeZone)
            .CreateIfValid();
        }

        // Each key below is resolved to a custom field definition on the contact table before a
        // value frame is built.
        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // Values are either raw input, wrapped with CustomFieldValuePacket.StringValue, or
            // resolved to an id through a GetPreset_* helper; the delivery method also passes the
            // table name and key to GetPresetOptionId, and the sales rep goes through the
            // SalesReps cache.
            foreach (
                var fields in new[]
                {
                    (
                        Custom_Contact_CreditCardExpirationMonth, CustomFieldValuePacket.StringValue(
                            Input.Custom_Contact_CreditCardExpirationMonth)
                    ),
                    (
                        Custom_Contact_CreditCardExpirationYear, CustomFieldValuePacket.StringValue(
                            Input.Custom_Contact_CreditCardExpirationYear)
                    ),
                    (
                        Custom_Contact_PointOfContact, Input.Custom_Contact_PointOfContact),
                    (
                        Custom_Contact_PointOfContact_Alt, Input.Custom_Contact_PointOfContact_Alt),
                    (
                        Custom_Contact_ResaleNumber, Input.Custom_Contact_ResaleNumber),
                    (
                        CustomFieldDefinitionPacketNames.Account_Number, Input.Custom_Contact_AccountNumber),
                    (
                        Custom_Contact_PaymentTerms, GetPreset_PaymentTermsId(
                            Input.Custom_Contact_PaymentTerms)),
                    (
                        Custom_Contact_SalesRep, GetEntityIdBySalesRepId(
                            Input.Custom_Contact_SalesRep,
                            this.SalesReps)),
                    (
                        Custom_Contact_SalesTaxCode, GetPreset_SalesTaxCodeId(
                            Input.Custom_Contact_SalesTaxCode)),
                    (
                        Custom_Contact_ItemSalesTax, GetPreset_ItemTaxCodeId(
                            Input.Custom_Contact_ItemSalesTax)),
                    (
                        Custom_Contact_PreferredPaymentMethod, GetPreset_PaymentMethodId(
                            Input.Custom_Contact_PreferredPaymentMethod)),
                    (
                        Custom_Contact_PriceLevel, GetPreset_Price_LevelId(
                            Input.Custom_Contact_PriceLevel)),
                    (
                        Custom_Contact_PreferredDeliveryMethod, GetPresetOptionId(
                            contactTableName,
                            Custom_Contact_PreferredDeliveryMethod,
                            Input.Custom_Contact_PreferredDeliveryMethod)),
                    (
                        CustomFieldDefinitionPacketNames.External_Id, Input.Custom_Contact_ExternalGuid),
                    (
                        CustomFieldDefinitionPacketNames.Currency, GetPreset_CurrencyId(
                            Input.Custom_Contact_Currency)),
                }
            )
            {
                // fields_key names the definition and fields_value is the already converted value.
                var (
                    fields_key,
                    fields_value
                ) = fields;
                // The definition id depends only on the contact table name and the key, so every
                // entity with the same key points at the same definition.
                var fields_id = GetCustomFieldDefinitionId(
                    contactTableName,
                    fields_key);
                // Here the definition id comes first in PrefixId and contactId second, giving one
                // value id per definition per contact.
                yield return new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.PrefixId(
                            fields_id,
                            contactId),
                        Value = fields_value,
                        Parent = PolymorphicIds.From(contactId, contactTableName),
                        CustomFieldDefinition =
                        {
                            Id = fields_id,
                        },
                    }
                }
                .WithMeta(Input, TargetTimeZone)
                .CreateIfValid();
            }
        }

        // A matter shares the entity's contactId as its own Id and as its client contact, so the
        // same source record is both a contact and a matter.
        if (Include_Matter.IsEnabled() && Input.IsMatter())
        {
            // JobDesc takes priority; if it is blank the same name fallbacks as the contact apply,
            // and all blank ends as "".
            string? description = new[]
            {
                Input.JobDesc,
                Input.FullName,
                Input.CompanyName,
                Input.Name,
            }
                .WhereIsNotBlank()
                .FirstOrDefault();
            // Closed or NotAwarded give Archived, Pending gives Pending, and Awarded, InProgress,
            // Unknown, None and any unlisted value fall through to Active; both dates are
            // converted with TargetTimeZone.Value.
            yield return new Frame<MatterPacket>
            {
                Original =
                {
                    Status = Input.JobStatus switch
                    {
                        JobStatus.Closed or JobStatus.NotAwarded => PacketStatus.Archived,
                        JobStatus.Pending => PacketStatus.Pending,
                        JobStatus.Unknown or JobStatus.None or JobStatus.Awarded or JobStatus.InProgress or
                            _ => PacketStatus.Active,
                    },
                    Id = contactId!,
                    Subject = Input.Name,
                    Description = description ?? "",
                    Date_Closed = Input.DateJobEndDate.WithTimeZone(TargetTimeZone.Value),
                    Date_Opened = Input.DateJobStarted.WithTimeZone(TargetTimeZone.Value),
                    ClientContact =
                    {
                        Id = contactId,
                    },
                }
            }
            .WithMeta(Input, TargetTimeZone)
            .CreateIfValid();
        }

        // Links the matter to the parent entity with the fixed role "Client".
        if (Include_MatterParticipatingContact.IsEnabled() && Input.IsMatter())
        {
            // Matter.Id is contactId, the matter's own id, while the participant id is
            // contactParentId.
            yield return new Frame<MatterParticipatingEntityPacket>
            {
                Original =
                {
                    Id = contactId!,
                    Matter =
                    {
                        Id = contactId,
                    },
                    Participant =
                    {
                        Type = contactTableName,
                        Id = contactParentId!,
                        Role = "Client",
                    },
                }
            }
            .WithMeta(Input, TargetTimeZone)
            .CreateIfValid();
        }

        // The tag loop writes up to two links for the entity's class: one to the contact and, for
        // matters, one to the matter.
        string tableName_matter = MigrationDbContextTables.MatterPacket;
        // Each entry pairs a target table with whether that link is enabled, so the loop body
        // stays shared while the matter link depends on IsMatter().
        foreach (var (childTableName, isEnabled) in new[]
        {
            (
                contactTableName,
                Include_TagRelatedContact.IsEnabled()),
            (
                tableName_matter,
                Include_TagRelatedMatter.IsEnabled() && Input.IsMatter()),
        })
        {
            // Disabled entries are skipped without yielding anything.
            if (isEnabled)
            {
                // The Id combines the class participant id with the target table name, so the
                // contact and matter links for the same class and entity get different ids; the
                // Tag id comes from Class_Id alone.
                yield return new Frame<TagRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(
                            GetClassParticipantId(Input.Class_Id, contactId),
                            childTableName),
                        Tag =
                        {
                            Id = GetClassId(Input.Class_Id),
                        },
                        RelatedTo = PolymorphicIds.From(
                            contactId,
                            childTableName),
                    }
                }
                .WithMeta(Input, TargetTimeZone)
                .CreateIfValid();
            }
        }
    }
}
