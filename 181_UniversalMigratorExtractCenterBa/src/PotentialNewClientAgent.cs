/*
 * Turns each potential-new-client (lead) record into a set of migration packets, emitting the lead
 * both as a contact of kind Lead and as a matter whose client contact is that same lead.
 * GetItemsAsync streams the raw records, and ConvertItemAsync yields packets for each one, with
 * each group gated by its own include flag. Contact-side packets (category, contact, emails,
 * phones, web, postal, two custom values) are parented to the contact table. participantType is
 * then switched to the matter table, so the matter custom values that follow attach to the matter.
 * Child packet ids combine the record id with a field id or custom field name.
 */
namespace UniversalMigrator.Extract.CenterBase.Agents;

/// <summary>
/// Agent that returns data from the 'PotentialNewClient' definition object.
/// </summary>
internal class PotentialNewClientAgent : DefinitionAgentBase<Include_Any>
{
    /// <summary>
    /// Each Include_ property is a flag checked through FlagOptions.IsEnabled at the top of one
    /// section of ConvertItemAsync; when it is off, that whole group of packets is skipped for
    /// every record.
    /// </summary>
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

    /// <summary>
    /// The potential-new-client cache supplies the field map and the groupings by data type and
    /// lookup target. The contact and user caches only contribute their definition Id, which is
    /// used to find lookup fields that point at them. The postal-address cache supplies the
    /// sub-field paths for address parts.
    /// </summary>
    public required ResolvedPotentialNewClientDefinitionCache PotentialNewClientDefinition { protected get; init; }
    public required ResolvedContactDefinitionCache ContactDefinition { protected get; init; }
    public required ResolvedUserDefinitionCache UserDefinition { protected get; init; }
    public required ResolvedPostalAddressDefinitionCache PostalAddressDefinition { protected get; init; }

    protected override IAsyncEnumerable<ObjectInstanceJson> GetItemsAsync(CancellationToken Token)
    {
        // Records are read through the shared ExtractItemsAsync using the potential-new-client
        // definition and its fields, with the postal-address definition passed alongside; the
        // token is forwarded so the stream can be cancelled.
        return ExtractItemsAsync(this.PotentialNewClientDefinition.Value, this.PotentialNewClientDefinition.Fields, this.PostalAddressDefinition, Token: Token);
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ObjectInstanceJson Input, AgentContext InputContext)
    {
        // This single id is reused as the contact id, the matter id and the matter's client
        // contact id, which is what ties the lead to its own matter; Input.Id is assumed non-null
        // here.
        var id = GetPotentialNewClientId(Input.Id!);
        var participantType = MigrationDbContextTables.ContactPacket; // PNC is a kind of contact of kind 'Lead', this allows it to be a matter client contact.

        // Optional: Contact Category Participating Contacts.
        if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact))
        {
            // The "PNC" contact category is the Category associated with Potential New Clients/Leads.
            // With this set, PNC's will show with the lead icon.
            var frame = new Frame<ContactCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = id,
                    ContactCategory = { Id = ContactCategory_PNC },
                    Participant = { Type = participantType, Id = id }
                }
            };

            // Child packets go through CreateIfValid, while the main contact and matter frames
            // below use Create.
            yield return frame.CreateIfValid();
        }

        // Optional: Contacts
        if (FlagOptions.IsEnabled(Include_Contact))
        {
            // If the definition has no resolved fields, no contact packet is produced for the
            // record, even when the flag is on.
            var fields = this.PotentialNewClientDefinition.Value?.Fields;
            if (fields != null)
            {
                // The packet status is read from the record's ActiveStatus field through
                // GetPacketStatus rather than being fixed.
                var activeStatus = this.GetPacketStatus(Input, fields.ActiveStatus);
                var frame = new Frame<ContactPacket>
                {
                    Original =
                    {
                        Status = activeStatus,
                        Id = id,
                        Kind = ContactPacketKind.Lead, // This is required, otherwise it will be treated as a person or organization.
                        ReferenceCode = Input.TryGetString(fields.ReferenceCode)!.Coalesce(),
                        FullName = Input.TryGetString(fields.Name)!.Coalesce(),
                        Prefix = Input.TryGetString(fields.Prefix)!.Coalesce(),
                        FirstName = Input.TryGetString(fields.Name_First)!.Coalesce(),
                        MiddleName = Input.TryGetString(fields.Name_Middle)!.Coalesce(),
                        LastName = Input.TryGetString(fields.Name_Last)!.Coalesce(),
                        Created = { At = Input.TryGetDateTimeOffset(fields.Created_At), By = PolymorphicIds.FromUser(Input.TryGetString(fields.Created_By)!.Coalesce()) },
                        Updated = { At = Input.TryGetDateTimeOffset(fields.Updated_At) }
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                        View_Url = this.GetViewUrl(Input),
                    }
                };

                // Source carries the serialized raw record and its view URL, and the matter frame
                // below repeats them, so both packets point back to the same source record.
                yield return frame.Create();
            }
        }

        // Optional: Contact Email Addresses.
        if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
        {
            // One packet is built for every email-typed field on the definition, for each record,
            // including fields whose value is empty; the field label serves as the Subject and is
            // also parsed into a Location.
            foreach (var field in this.PotentialNewClientDefinition.Fields_By_DataType[FieldDefinitionDataType.EmailAddress])
            {
                var label = field.Label.Coalesce();
                var location = AddressPacketLocations.Parse(label);
                var value = Input.TryGetString(field)!.Coalesce();

                // With two email fields, say field ids A and B, one record yields two packets with
                // ids AggregateId(id, A) and AggregateId(id, B), both parented to the lead's
                // contact.
                var frame = new Frame<EmailAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, field.Id),
                        Subject = label,
                        Location = location,
                        Value = value,
                        Parent = PolymorphicIds.From(id, participantType)
                    }
                };

                yield return frame.CreateIfValid();
            }
        }

        // Optional: Contact Phone Numbers.
        if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
        {
            foreach (var field in this.PotentialNewClientDefinition.Fields_By_DataType[FieldDefinitionDataType.PhoneNumber])
            {
                var label = field.Label.Coalesce();
                var location = AddressPacketLocations.Parse(label);
                // For phone fields the label is parsed a second time, into a phone kind, alongside
                // the location.
                var kind = PhoneAddressPacketKinds.Parse(label);
                var value = Input.TryGetString(field)!.Coalesce();

                var frame = new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, field.Id),
                        Kind = kind,
                        Subject = label,
                        Location = location,
                        PhoneNumber = value,
                        Parent = PolymorphicIds.From(id, participantType)
                    }
                };

                yield return frame.CreateIfValid();
            }
        }

        // Optional: Contact Web Addresses.
        if (FlagOptions.IsEnabled(Include_ContactWebAddress))
        {
            // Web addresses follow the same shape as emails: one packet per web-address field,
            // with its label used as the subject and location.
            foreach (var field in this.PotentialNewClientDefinition.Fields_By_DataType[FieldDefinitionDataType.WebAddress])
            {
                var label = field.Label.Coalesce();
                var location = AddressPacketLocations.Parse(label);
                var value = Input.TryGetString(field)!.Coalesce();

                var frame = new Frame<WebAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, field.Id),
                        Subject = label,
                        Location = location,
                        Value = value,
                        Parent = PolymorphicIds.From(id, participantType)
                    }
                };

                yield return frame.CreateIfValid();
            }
        }

        // Optional: Contact Postal Addresses.
        if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
        {
            // Address parts are read through the postal-address definition's sub-fields, so if
            // that definition has no fields, no postal packets are produced at all.
            var fields = this.PostalAddressDefinition.Value?.Fields;
            if (fields != null)
            {
                foreach (var field in this.PotentialNewClientDefinition.Fields_By_DataType[FieldDefinitionDataType.PostalAddress])
                {
                    var label = field.Label.Coalesce();
                    var location = AddressPacketLocations.Parse(label);
                    // The two-argument TryGetString reads a sub-field nested inside the record's
                    // postal-address field rather than a top-level field.
                    var address_1 = Input.TryGetString(field, fields.Address1)!.Coalesce();
                    var address_2 = Input.TryGetString(field, fields.Address2)!.Coalesce();
                    var address_3 = Input.TryGetString(field, fields.Address3)!.Coalesce();
                    var city = Input.TryGetString(field, fields.City)!.Coalesce();
                    var region = Input.TryGetString(field, fields.Region)!.Coalesce();
                    var postalCode = Input.TryGetString(field, fields.PostalCode)!.Coalesce();
                    var country = Input.TryGetString(field, fields.Country)!.Coalesce();
                    // Created and updated stamps come from the address value itself, not from the
                    // lead record.
                    var createdBy = Input.TryGetString(field, fields.Created_By)!.Coalesce();
                    var createdAt = Input.TryGetDateTimeOffset(field, fields.Created_At);
                    var updatedAt = Input.TryGetDateTimeOffset(field, fields.Updated_At);

                    // The three street lines are not set on Original; they are handed to
                    // WithStreets after the initializer.
                    var frame = new Frame<PostalAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(id, field.Id),
                            Subject = label,
                            Location = location,
                            City = city,
                            Region = region,
                            PostalCode = postalCode,
                            Country = country,
                            Parent = PolymorphicIds.From(id, participantType),
                            Created =
                            {
                                At = createdAt,
                                By = PolymorphicIds.FromUser(createdBy)
                            },
                            Updated =
                            {
                                At = updatedAt
                            }
                        }
                    }.WithStreets([address_1, address_2, address_3]);

                    yield return frame.CreateIfValid();
                }
            }
        }

        // Optional: Contact Customer Field Values.
        if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue))
        {
            // Exactly two fixed custom values are emitted: birth date, converted to text through
            // StringValue, and social security number. The null-conditional chain passes null to
            // the readers when the definition or its fields are missing.
            var customValues = new (string Name, string? Value)[]
            {
                (CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.TryGetDateTimeOffset(this.PotentialNewClientDefinition.Value?.Fields?.DateOfBirth))),
                (CustomFieldDefinitionPacketNames.SocialSecurityNumber, Input.TryGetString(this.PotentialNewClientDefinition.Value?.Fields?.SocialSecurityNumber)),
            };

            // Both entries yield a frame whenever the flag is on, even with a null value. The id
            // combines the record id with the custom field name, and that same name is used as the
            // custom field definition id.
            foreach (var (name, value) in customValues)
            {
                var frame = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, name),
                        Value = value!.Coalesce(),
                        Parent = PolymorphicIds.From(id, participantType),
                        CustomFieldDefinition = { Id = name }
                    }
                };

                yield return frame.CreateIfValid();
            }
        }

        // Custom Matter fields come directly off the Lead.
        participantType = MigrationDbContextTables.MatterPacket;

        // Optional: Matters
        if (FlagOptions.IsEnabled(Include_Matter))
        {
            // participantType now holds the matter table, so from here on Parent points at the
            // matter packet built below.
            var fields = this.PotentialNewClientDefinition.Value?.Fields;
            if (fields != null)
            {
                // Blank reference codes and descriptions are filtered out by WhereIsNotBlank
                // before Coalesce, so whitespace-only values are treated the same as missing ones.
                var referenceCode = (new[] { Input.TryGetString(fields.ReferenceCode) }).WhereIsNotBlank().Coalesce();
                // The subject is the record name followed by a localized suffix, joined with a
                // space; if the name is blank, only the suffix remains.
                var subject = (new[] { Input.Name, AgentTexts.PotentialNewClient.MatterSubjectSuffix() }).WhereIsNotBlank().JoinSpace();
                var description = (new[] { Input.TryGetString(fields.Description) }).WhereIsNotBlank().Coalesce();

                // ClientContact uses the same id as the Lead contact packet above, which makes the
                // lead the matter's client.
                var frame = new Frame<MatterPacket>
                {
                    Original =
                    {
                        Id = id,
                        ReferenceCode = referenceCode,
                        Subject = subject,
                        Description = description,
                        ClientContact = { Id = id },
                        PracticeArea = { Id = Input.TryGetString(fields.PracticeArea)!.Coalesce() },
                        Created = { At = Input.TryGetDateTimeOffset(fields.Created_At), By = PolymorphicIds.FromUser(Input.TryGetString(fields.Created_By)!.Coalesce()) },
                        Updated = { At = Input.TryGetDateTimeOffset(fields.Updated_At) }
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                        View_Url = this.GetViewUrl(Input),
                    }
                };

                yield return frame.Create();
            }
        }

        // Optional: Matter Customer Field Values.
        if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue))
        {
            // Every extended field is considered, but only those accepted by
            // IsCustomField_PotentialNewClient become matter custom values. The raw value from
            // TryGetValue is converted to text through StringValue, and the field id is used as
            // the definition id.
            foreach (var field in this.PotentialNewClientDefinition.Fields_Extended.Values)
            {
                if (!IsCustomField_PotentialNewClient(field))
                    continue;

                var value = CustomFieldValuePacket.StringValue(Input.TryGetValue(field));

                var frame = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, field.Id),
                        Value = value,
                        Parent = PolymorphicIds.From(id, participantType),
                        CustomFieldDefinition = { Id = field.Id.Coalesce() }
                    }
                };

                yield return frame.CreateIfValid();
            }
        }

        // Optional: Matter Participating Contacts (as Contacts)
        if (FlagOptions.IsEnabled(Include_MatterParticipatingContact))
        {
            // Lookup fields are found by the id of the definition they point at, so without a
            // resolved contact definition id this group is skipped.
            if (this.ContactDefinition.Value?.Id is { } contactLookupObjectDefinitionId)
            {
                // Each lookup field that targets contacts adds one participant to the matter: its
                // label becomes the role, and its stored value is mapped through GetContactId.
                foreach (var field in this.PotentialNewClientDefinition.Fields_By_LookupObjectDefinitionId[contactLookupObjectDefinitionId])
                {
                    var frame = new Frame<MatterParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(id, field.Id),
                            Matter = { Id = id },
                            Participant =
                            {
                                Type = MigrationDbContextTables.ContactPacket,
                                Id = GetContactId(Input.TryGetString(field)),
                                Role = field.Label.Coalesce()
                            }
                        }
                    };

                    yield return frame.CreateIfValid();
                }
            }
            // Lookup fields that point back at the potential-new-client definition reference other
            // leads. Their values go through GetPotentialNewClientId, the same mapping used for
            // this record's id, so they match those leads' contact packets.
            if (this.PotentialNewClientDefinition.Value?.Id is { } potentialNewClientLookupObjectDefinitionId)
            {
                foreach (var field in this.PotentialNewClientDefinition.Fields_By_LookupObjectDefinitionId[potentialNewClientLookupObjectDefinitionId])
                {
                    var frame = new Frame<MatterParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(id, field.Id),
                            Matter = { Id = id },
                            Participant =
                            {
                                Type = MigrationDbContextTables.ContactPacket, // PNC is a kind of contact of kind 'Lead', this allows it to be a matter client contact.
                                Id = GetPotentialNewClientId(Input.TryGetString(field)),
                                Role = field.Label.Coalesce()
                            }
                        }
                    };

                    yield return frame.CreateIfValid();
                }
            }
        }

        // Optional: Matter Participating Contacts (as Users)
        if (FlagOptions.IsEnabled(Include_MatterParticipatingUser))
        {
            // User participants are found the same way, through lookup fields that target the user
            // definition.
            if (this.UserDefinition.Value?.Id is { } userLookupObjectDefinitionId)
            {
                foreach (var field in this.PotentialNewClientDefinition.Fields_By_LookupObjectDefinitionId[userLookupObjectDefinitionId])
                {
                    // Unlike contact lookups, the user id is taken from the field value as is,
                    // with no id mapping helper applied.
                    var frame = new Frame<MatterParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(id, field.Id),
                            Matter = { Id = id },
                            Participant =
                            {
                                Type = MigrationDbContextTables.UserPacket,
                                Id = Input.TryGetString(field)!.Coalesce(),
                                Role = field.Label.Coalesce()
                            }
                        }
                    };

                    yield return frame.CreateIfValid();
                }
            }
        }
    }
}
