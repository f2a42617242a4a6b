/*
 * Maps each account record into a lazy stream of contact migration packets. First comes one
 * contact packet, then postal, web, email, phone and custom field value packets, and each section
 * runs only when its include toggle is enabled. Every child packet takes its id from the account
 * Id and sets its Parent to that same Id on the contact packet table, which ties it to the contact
 * packet yielded first. The record type lookup decides whether the contact is a person or an
 * organization. GetItemsAsync supplies the account query as the item source, and ConvertItemAsync
 * maps one item at a time as the consumer pulls packets.
 */
using Autofac;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Common.Seltalio;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Extract.Seltalio.Agents;
using UniversalMigrator.Json;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Seltalio.Agents;

/// <summary>
/// Agent that reads AccountJson items and yields untyped packets, so contacts, addresses, phones
/// and custom field values can share one output stream.
/// </summary>
internal class ContactAgent
    : Agent<AccountJson, Include_Any>
{
    /// <summary>
    /// Each Include_* toggle gates one section of ConvertItemAsync, and a disabled toggle makes
    /// that section yield nothing.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    /// <summary>
    /// Account query that GetItemsAsync returns unchanged as the sequence of items to convert.
    /// </summary>
    public required AccountApiQuery Cache { protected get; init; }
    /// <summary>
    /// Looked up by RecordTypeId to choose between a person contact and an organization contact.
    /// </summary>
    public required RecordTypeApiCache RecordTypes { protected get; init; }
    /// <summary>
    /// TableNames, Tables and Schemas are used only by the schema-driven custom field section.
    /// </summary>
    public required TableNameResolver TableNames { protected get; init; }
    public required TableApiCache Tables { protected get; init; }
    public required AccountSchemaApiCache Schemas { protected get; init; }

    /// <summary>
    /// Sections run in a fixed order: contact, postal, web, email, phone, schema custom fields,
    /// then fixed custom fields. Each section reads only the input and the shared Id, so removing
    /// or reordering one does not change what the others produce.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(AccountJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // A missing Id becomes an empty string rather than null, so every aggregate id and parent
        // reference below can still be built from it.
        var Id =
            Input.Id
            ?? string.Empty;

        // Every child packet's Parent pairs the account Id with this table, so it resolves to the
        // contact packet yielded in the first section.
        var ContactPacketTable =
            MigrationDbContextTables.ContactPacket;

        // Status is computed once per input but is only set on the contact packet.
        var Status =
            GetPacketStatus(Input);

        /*
		 |*│ Contact
		\*/
        if (Include_Contact.IsEnabled())
        {
            var Message_Description =
                Input.Name
                ?? string.Empty;

            // Organization is the default. It stays in place when the record type id is unknown or
            // matches neither filter, and the name parts are then kept as read.
            var Kind =
                ContactPacketKind.Organization;

            var Prefix =
                Input.seltalio_pm__Salutation__c
                ?? string.Empty;

            var FirstName =
                Input.seltalio_pm__First_Name__c
                ?? string.Empty;

            var LastName =
                Input.seltalio_pm__Last_Name__c
                ?? string.Empty;

            // A null RecordTypeId is looked up as an empty string, so it never throws and simply
            // falls through to the default kind.
            if (RecordTypes.ById.TryGetValue(Input.RecordTypeId ?? string.Empty, out var RecordType))
            {
                // The individual filter is checked first, so a record type that matches both
                // filters is treated as a person.
                if (RecordTypeFilters.Account_Individual.IsMatch(RecordType))
                {
                    Kind = ContactPacketKind.Person;
                }
                else if (RecordTypeFilters.Account_Business.IsMatch(RecordType))
                {
                    // For a business account, the salutation, first name and last name are cleared
                    // so that only FullName, taken from Name, carries the organization's name.
                    Kind = ContactPacketKind.Organization;
                    FirstName = string.Empty;
                    LastName = string.Empty;
                    Prefix = string.Empty;
                }
            }

            // Original holds the mapped contact fields, and Source keeps the serialized raw input
            // plus a view URL, so the packet can be traced back to its record.
            var Frame =
                new Frame<ContactPacket>
                {
                    Original =
                    {
                        Status =
                            Status,

                        Id =
                            Id,

                        Kind =
                            Kind,

                        FullName =
                            Message_Description,

                        Prefix =
                            Prefix,

                        FirstName =
                            FirstName,

                        LastName =
                            LastName
                    },

                    Source =
                    {
                        Content =
                            Serialize(Input),

                        View_Url =
                            GetViewUrl(Input)
                    }
                };

            // WithMeta copies metadata from the input onto the frame before Create builds the
            // packet.
            var Packet =
                Frame
                .WithMeta(Input)
                .Create();

            yield return Packet;
        }

        /*
		 |*│ ContactPostalAddress
		\*/
        if (Include_ContactPostalAddress.IsEnabled())
        {
            // Billing and shipping addresses are both stored with the Home location. The Location
            // label is only used in the id, so the two addresses from one account get distinct
            // ids.
            var References =
                new[]
                {
                    (Location: Strings.Contact_PostalAddress_BillingAddress, Json: Input.BillingAddress),
                    (Location: Strings.Contact_PostalAddress_ShippingAddress, Json: Input.ShippingAddress)
                };

            foreach (var (Location, Json) in References)
            {
                // A null or blank address produces no packet. For example, an account with only a
                // billing address yields one postal address packet.
                if (Json is not null && Json.IsNotBlank())
                {
                    // Street is passed as a one-element list, and an absent street becomes an
                    // empty string.
                    var Packets =
                        new Frame<PostalAddressPacket>()
                        {
                            Original =
                            {
                                Id =
                                    Frame.AggregateId(Id, Location),

                                Location =
                                    AddressPacketLocation.Home,

                                City =
                                    Json.City
                                    ?? string.Empty,

                                Region =
                                    Json.State
                                    ?? string.Empty,

                                PostalCode =
                                    Json.PostalCode
                                    ?? string.Empty,

                                Country =
                                    Json.Country
                                    ?? string.Empty,

                                Parent =
                                    PolymorphicIds.From(Id, ContactPacketTable)
                            }
                        }
                        .WithStreets([Json.Street ?? string.Empty])
                        .Create();

                    yield return Packets;
                }
            }
        }

        /*
		 |*│ ContactWebAddress
		\*/
        if (Include_ContactWebAddress.IsEnabled())
        {
            // Website maps to at most one web address per account.
            var Value =
                Input.Website;

            if (Value is not null && Value.IsNotBlank())
            {
                // With only one web address possible, the id is built from the account Id alone,
                // with no extra label.
                var Packets =
                    new Frame<WebAddressPacket>()
                    {
                        Original =
                        {
                            Id =
                                Frame.AggregateId(Id),

                            Location =
                                AddressPacketLocation.Work,

                            Value =
                                Value,

                            Parent =
                                PolymorphicIds.From(Id, ContactPacketTable)
                        }
                    }
                    .Create();

                yield return Packets;
            }
        }

        /*
		 |*│ ContactEmailAddress
		\*/
        if (Include_ContactEmailAddress.IsEnabled())
        {
            // Only one email field is mapped. It uses the same tuple shape as the other sections,
            // so more email fields could be added as entries.
            var References =
                new[]
                {
                    (
                        Subject: Strings.Contact_EmailAddress_Default,
                        Value: Input.seltalio_pm__Email__c,
                        Location: AddressPacketLocation.Personal
                    )
                };

            foreach (var (Subject, Value, Location) in References)
            {
                // Unlike the other sections, this one has no blank check. The value passes through
                // Coalesce and the result through CreateIfValid, which decide what is emitted.
                var Packets =
                    new Frame<EmailAddressPacket>()
                    {
                        Original =
                        {
                            Id =
                                Frame.AggregateId(Id, Subject),

                            Subject =
                                Subject,

                            Location =
                                Location,

                            Value =
                                Value.Coalesce(),

                            Parent =
                                PolymorphicIds.From(Id, ContactPacketTable)
                        }
                    }
                    .CreateIfValid();

                yield return Packets;
            }
        }

        /*
		 |*│ ContactPhoneNumber
		\*/
        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // Each of the six phone fields carries its own subject, location and kind. For
            // example, Fax becomes Work with the Fax kind, and the mobile field becomes Mobile
            // with the Voice kind. The subject keeps each phone id distinct.
            var References =
                new[]
                {
                    (
                        Subject: Strings.Contact_PhoneNumber_Phone,
                        Value: Input.Phone,
                        Location: AddressPacketLocation.Work,
                        Kind: PhoneAddressPacketKind.Voice
                    ),

                    (
                        Subject: Strings.Contact_PhoneNumber_Fax,
                        Value: Input.Fax,
                        Location: AddressPacketLocation.Work,
                        Kind: PhoneAddressPacketKind.Fax
                    ),

                    (
                        Subject: Strings.Contact_PhoneNumber_HomePhone,
                        Value: Input.seltalio_pm__Phone_Home__c,
                        Location: AddressPacketLocation.Personal,
                        Kind: PhoneAddressPacketKind.Voice
                    ),

                    (
                        Subject: Strings.Contact_PhoneNumber_MobilePhone,
                        Value: Input.seltalio_pm__Phone_Mobile__c,
                        Location: AddressPacketLocation.Mobile,
                        Kind: PhoneAddressPacketKind.Voice
                    ),

                    (
                        Subject: Strings.Contact_PhoneNumber_WorkPhone,
                        Value: Input.seltalio_pm__Phone_Work__c,
                        Location: AddressPacketLocation.Work,
                        Kind: PhoneAddressPacketKind.Voice
                    ),

                    (
                        Subject: Strings.Contact_PhoneNumber_OtherPhone,
                        Value: Input.seltalio_pm__Phone_Other__c,
                        Location: AddressPacketLocation.Other,
                        Kind: PhoneAddressPacketKind.Voice
                    ),
                };

            foreach (var (Subject, Value, Location, Kind) in References)
            {
                // Blank or missing numbers are skipped, so an account with only Phone and Fax set
                // yields two phone packets.
                if (Value is not null && Value.IsNotBlank())
                {
                    var Packets =
                        new Frame<PhoneAddressPacket>()
                        {
                            Original =
                            {
                                Id =
                                    Frame.AggregateId(Id, Subject),

                                Kind =
                                    Kind,

                                Subject =
                                    Subject,

                                Location =
                                    Location,

                                PhoneNumber =
                                    Value,

                                Parent =
                                    PolymorphicIds.From(Id, ContactPacketTable)
                            }
                        }
                        .Create();

                    yield return Packets;
                }
            }
        }

        /*
		 |*│ ContactCustomFieldValue
		\*/
        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // When no account schema is available, schema-driven custom field values are skipped,
            // but the fixed fields below still run.
            if (
                Schemas.Value
                is SchemaJson Schema)
            {
                // The reader builds custom field value packets from the input using the schema
                // together with the table caches and name resolver.
                var Reader =
                    new AccountSchemaReader();

                // Values are yielded one by one as the reader produces them, so the stream stays
                // lazy.
                foreach (var Custom_Field_Value in
                    Reader.GetCustomFieldValues(Tables, TableNames, Input, Schema))
                {
                    yield return Custom_Field_Value;
                }
            }
        }

        // Second block under the same toggle, for two fixed fields that are mapped to named custom
        // field definitions rather than read from the schema.
        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // Both values are converted to string custom field values.
            var References =
                new[]
                {
                    (CustomField: CustomFieldDefinitionPacketNames.Birth_Date, Value: CustomFieldValuePacket.StringValue(Input.seltalio_pm__Date_of_Birth__c)),
                    (CustomField: CustomFieldDefinitionPacketNames.SocialSecurityNumber, Value: CustomFieldValuePacket.StringValue(Input.seltalio_pm__Social_Security_Number__c)),
                };

            foreach (var (CustomField, Value) in References)
            {
                // Value ids combine the account Id, the table and the field, so they are unique
                // per contact. Definition ids combine only the table and the field, so every
                // contact's birth date refers to the same definition.
                var Packet =
                    new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id =
                                Frame.AggregateId(
                                    Id,
                                    ContactPacketTable,
                                    CustomField),

                            Value =
                                Value,

                            Parent =
                                PolymorphicIds.From(Id, ContactPacketTable),

                            CustomFieldDefinition =
                            {
                                Id =
                                    Frame.AggregateId(ContactPacketTable, CustomField)
                            }
                        }
                    }
                    .CreateIfValid();

                yield return Packet;
            }
        }
    }

    /// <summary>
    /// Returns the account query directly as the item stream. Its enumeration is handled by the
    /// query, not by this agent.
    /// </summary>
    protected override IAsyncEnumerable<AccountJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
