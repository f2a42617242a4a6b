/*
 * Reads contact records from a CenterBase source and turns each one into a set of migration
 * packets. GetItemsAsync streams the raw items using the resolved contact definition and the
 * postal address definition. ConvertItemAsync then yields frames for each item in groups, and each
 * group has its own include flag: category membership, the contact itself, email, phone, web and
 * postal addresses, and custom field values. Every child packet names the contact as its parent,
 * and its id combines the contact id with a field id or a fixed field name. The required init
 * properties must all be set before the agent runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CenterBase.Agents;

/// <summary>
/// Each include flag switches one group of output packets on or off. The two definition caches
/// supply the field mappings that are used to read values out of each raw item.
/// </summary>
internal class ContactAgent : DefinitionAgentBase<Include_Any>
{
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

    public required Include_Contact Include_Contact { protected get; init; }

    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }

    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    public required ResolvedContactDefinitionCache Definition { protected get; init; }

    public required ResolvedPostalAddressDefinitionCache PostalAddressDefinition { protected get; init; }

    /// <summary>
    /// Streaming is handed to ExtractItemsAsync with the contact definition, its fields and the
    /// postal address definition, and the cancellation token is passed on unchanged.
    /// </summary>
    protected override IAsyncEnumerable<ObjectInstanceJson> GetItemsAsync(CancellationToken Token)
    {
        return ExtractItemsAsync(
            Definition.Value,
            Definition.Fields,
            PostalAddressDefinition,
            null,
            Token);
    }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(ObjectInstanceJson Input, AgentContext InputContext)
    {
        // An item without an Id gets a new random GUID. Such a contact therefore has a different
        // id on every run, and every packet yielded below for it is keyed off this one value.
        var ContactPacketID = Input.Id ?? Guid.NewGuid().ToString();
        var ContactEntityName = MigrationDbContextTables.ContactPacket;

        // Marks the contact as a participant in the ContactCategory_Contact category. The same
        // ContactPacketID is used both as this packet's id and as the participant id.
        if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact))
        {
            yield return new Frame<ContactCategoryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = ContactPacketID,
                        ContactCategory =
                        {
                            Id = ContactCategory_Contact
                        },
                        Participant =
                        {
                            Type = MigrationDbContextTables.ContactPacket,
                            Id = ContactPacketID
                        }
                    }
                }
                .CreateIfValid();
        }

        if (FlagOptions.IsEnabled(Include_Contact))
        {
            // The contact packet is yielded only when the definition exposes a Fields set. The
            // upper-cased Type value decides the kind: a blank value gives Unknown, a match with
            // ContactOction.Type_Person gives Person, and any other non-blank value gives Company.
            if (Definition.Value?.Fields is { } Fields)
            {
                //Kind
                ContactPacketKind Kind = Input
                    .TryGetString(Fields.Type)
                    .Coalesce()
                    .ToUpperInvariant() switch
                    {
                        "" => ContactPacketKind.Unknown,
                        ContactOction.Type_Person => ContactPacketKind.Person,
                        _ => ContactPacketKind.Company
                    };

                //Name
                var Name_Full = Input.TryGetString(Fields.Name).Coalesce();
                var Name_First = Input.TryGetString(Fields.Name_First).Coalesce();
                var Name_Middle = Input.TryGetString(Fields.Name_Middle).Coalesce();
                var Name_Last = Input.TryGetString(Fields.Name_Last).Coalesce();
                var Prefix = Input.TryGetString(Fields.Prefix).Coalesce();
                var Suffix = Input.TryGetString(Fields.Suffix).Coalesce();

                // Keeps only the non-blank name parts, in order. For example, first "Ann", middle
                // "" and last "Lee" give ["Ann", "Lee"], so Names.Length is 2.
                var Names = new[] { Name_First, Name_Middle, Name_Last }.WhereIsNotBlank().ToArray();

                //Set kind if missing
                if (Kind == ContactPacketKind.Unknown)
                {
                    // A contact of unknown kind defaults to Company. A single first name such as
                    // "Ann" therefore still ends up as Company.
                    Kind = ContactPacketKind.Company;

                    // When two or more name parts are present, an unknown contact is taken to be a
                    // person.
                    if (Names.Length >= 2)
                    {
                        Kind = ContactPacketKind.Person;
                    }
                }

                //Parse name from full name
                if (Kind == ContactPacketKind.Person)
                {
                    // A person with two or more name parts keeps them as read. With no parts, the
                    // name is parsed from Name_Full. With exactly one part, it is parsed from that
                    // part through Names.Coalesce(). In both of these cases the out parameters
                    // overwrite all three name variables.
                    switch (Names.Length)
                    {
                        case 0:
                        case 1:
                            UserPacket.ParseName(
                                Names.Length == 0 ? Name_Full : Names.Coalesce(),
                                out Name_First,
                                out Name_Middle,
                                out Name_Last);
                            break;
                    }
                }

                //Status
                var ContactPacketStatus = GetPacketStatus(Input, Fields.ActiveStatus);

                //Yield
                yield return new Frame<ContactPacket>
                    {
                        Original =
                        {
                            Status = ContactPacketStatus,
                            Id = ContactPacketID,
                            Kind = Kind,
                            ReferenceCode = Input.TryGetString(Fields.ReferenceCode).Coalesce(),
                            FullName = Name_Full,
                            Prefix = Prefix,
                            FirstName = Name_First,
                            MiddleName = Name_Middle,
                            LastName = Name_Last,
                            Suffix = Suffix,
                            Created =
                            {
                                At = Input.TryGetDateTimeOffset(Fields.Created_At),
                                By = PolymorphicIds.FromUser(Input.TryGetString(Fields.Created_By).Coalesce())
                            },
                            Updated =
                            {
                                At = Input.TryGetDateTimeOffset(Fields.Updated_At)
                            }
                        },
                        Source =
                        {
                            Content = Serialize(Input),
                            View_Url = GetViewUrl(Input)
                        }
                    }
                    .Create();
            }
        }

        // One email packet is built for each Email-typed field in the definition, whether or not
        // the item holds a value for it. The field label is used as the subject and is also parsed
        // into the location.
        if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
        {
            foreach (var Field in Definition.Fields_By_DataType[FieldDefinitionDataType.Email])
            {
                var DataSubject = Field.Label.Coalesce();
                var DataLocation = AddressPacketLocations.Parse(DataSubject);
                // The value is read through the field definition itself, not through a named field
                // on Fields.
                var DataValue = Input.TryGetString(Field).Coalesce();

                yield return new Frame<EmailAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(ContactPacketID, Field.Id),
                            Subject = DataSubject,
                            Location = DataLocation,
                            Value = DataValue,
                            Parent = PolymorphicIds.From(ContactPacketID, ContactEntityName)
                        }
                    }
                    .CreateIfValid();
            }
        }

        // Phone fields follow the same pattern as email fields, with the label also deciding the
        // phone kind.
        if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
        {
            foreach (var Field in Definition.Fields_By_DataType[FieldDefinitionDataType.Phone])
            {
                var DataSubject = Field.Label.Coalesce();
                var DataLocation = AddressPacketLocations.Parse(DataSubject);
                // The phone kind comes from the label text rather than from the item's data, so
                // two fields with the same label get the same kind.
                var DataType = PhoneAddressPacketKinds.Parse(DataSubject);
                var DataValue = Input.TryGetString(Field).Coalesce();

                yield return new Frame<PhoneAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(ContactPacketID, Field.Id),
                            Kind = DataType,
                            Subject = DataSubject,
                            Location = DataLocation,
                            PhoneNumber = DataValue,
                            Parent = PolymorphicIds.From(ContactPacketID, ContactEntityName)
                        }
                    }
                    .CreateIfValid();
            }
        }

        // Web-site fields are handled like email fields: one packet per field, with the label as
        // both subject and location source.
        if (FlagOptions.IsEnabled(Include_ContactWebAddress))
        {
            foreach (var Field in Definition.Fields_By_DataType[FieldDefinitionDataType.WebSite])
            {
                var DataSubject = Field.Label.Coalesce();
                var DataLocation = AddressPacketLocations.Parse(DataSubject);
                var DataValue = Input.TryGetString(Field).Coalesce();

                yield return new Frame<WebAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(ContactPacketID, Field.Id),
                            Subject = DataSubject,
                            Location = DataLocation,
                            Value = DataValue,
                            Parent = PolymorphicIds.From(ContactPacketID, ContactEntityName)
                        }
                    }
                    .CreateIfValid();
            }
        }

        if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
        {
            // Postal addresses depend on the postal address definition. If it has no Fields, no
            // address packets are yielded even when the flag is on.
            if (PostalAddressDefinition.Value?.Fields is { } PostalAddressDefinitionFields)
            {
                foreach (var Field in Definition.Fields_By_DataType[FieldDefinitionDataType.Address])
                {
                    var DataSubject = Field.Label.Coalesce();
                    var DataLocation = AddressPacketLocations.Parse(DataSubject);
                    // Each Address-typed field is read through the postal address sub-fields by
                    // passing both the outer field and the sub-field to TryGetString.
                    var DataAddress1 = Input.TryGetString(Field, PostalAddressDefinitionFields.Address1).Coalesce();
                    var DataAddress2 = Input.TryGetString(Field, PostalAddressDefinitionFields.Address2).Coalesce();
                    var DataAddress3 = Input.TryGetString(Field, PostalAddressDefinitionFields.Address3).Coalesce();
                    var DataCity = Input.TryGetString(Field, PostalAddressDefinitionFields.City).Coalesce();
                    var DataRegion = Input.TryGetString(Field, PostalAddressDefinitionFields.Region).Coalesce();
                    var DataPostalCode = Input.TryGetString(Field, PostalAddressDefinitionFields.PostalCode).Coalesce();
                    var DataCountry = Input.TryGetString(Field, PostalAddressDefinitionFields.Country).Coalesce();
                    var DataCreatedBy = Input.TryGetString(Field, PostalAddressDefinitionFields.Created_By).Coalesce();
                    var DataCreatedAt = Input.TryGetDateTimeOffset(Field, PostalAddressDefinitionFields.Created_At);
                    var DataUpdatedAt = Input.TryGetDateTimeOffset(Field, PostalAddressDefinitionFields.Updated_At);

                    // The three street lines are not set on the frame directly;
                    // PostalAddressPackets.WithStreets receives them together with the frame
                    // before the validity check.
                    yield return PostalAddressPackets.WithStreets(
                            new Frame<PostalAddressPacket>
                            {
                                Original =
                                {
                                    Id = Frame.AggregateId(ContactPacketID, Field.Id),
                                    Subject = DataSubject,
                                    Location = DataLocation,
                                    City = DataCity,
                                    Region = DataRegion,
                                    PostalCode = DataPostalCode,
                                    Country = DataCountry,
                                    Parent = PolymorphicIds.From(ContactPacketID, ContactEntityName),
                                    Created =
                                    {
                                        At = DataCreatedAt,
                                        By = PolymorphicIds.FromUser(DataCreatedBy),
                                    },
                                    Updated =
                                    {
                                        At = DataUpdatedAt,
                                    }
                                }
                            },
                            [
                                DataAddress1,
                                DataAddress2,
                                DataAddress3
                            ]
                        )
                        .CreateIfValid();
                }
            }
        }

        // Custom field values come from two sources. The first is a fixed pair of values, birth
        // date and social security number, read from dedicated definition fields. The second is
        // every extended field accepted by IsCustomField_Contact.
        if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue))
        {
            // Add explicit birthday and social security to custom fields, which isn't exposed via api
            foreach (var (Id, Value) in new[]
            {
                 (CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.TryGetDateTimeOffset(Definition.Value?.Fields?.DateOfBirth))),
                 (CustomFieldDefinitionPacketNames.SocialSecurityNumber, Input.TryGetString(Definition.Value?.Fields?.SocialSecurityNumber))
             })
            {
                // For the fixed pair, the CustomFieldDefinitionPacketNames constant is used both
                // in the aggregate id and as the definition id, so these values line up with
                // definitions created under those names.
                yield return new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(ContactPacketID, Id),
                            Value = Value.Coalesce(),
                            Parent = PolymorphicIds.From(ContactPacketID, ContactEntityName),
                            CustomFieldDefinition =
                            {
                                Id = Id
                            }
                        }
                    }
                    .CreateIfValid();
            }

            // Extended fields that IsCustomField_Contact rejects are skipped, so only contact
            // custom fields produce value packets.
            foreach (var Field in Definition.Fields_Extended.Values)
            {
                if (IsCustomField_Contact(Field))
                {
                    // The raw value is read untyped and converted to its stored string form by
                    // CustomFieldValuePacket.StringValue. The birth date in the fixed pair goes
                    // through the same conversion.
                    var FieldValue = CustomFieldValuePacket.StringValue(Input.TryGetValue(Field));

                    yield return new Frame<CustomFieldValuePacket>
                        {
                            Original =
                            {
                                Id = Frame.AggregateId(ContactPacketID, Field.Id),
                                Value = FieldValue,
                                Parent = PolymorphicIds.From(ContactPacketID, ContactEntityName),
                                CustomFieldDefinition =
                                {
                                    Id = Field.Id.Coalesce()
                                }
                            }
                        }
                        .CreateIfValid();
                }
            }
        }
    }
}
