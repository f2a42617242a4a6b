/*
 * Turns each company record from the cached source into a stream of contact-related packets for
 * the migration. GetItemsAsync hands the cache over as the record sequence, and ConvertItemAsync
 * emits zero or more frames per record. Every packet kind has its own include flag, read with a
 * default of false, so a kind is skipped unless its flag is enabled. The packets come out in a
 * fixed order: contact, postal address, phones, email, web, custom fields, note. All child packets
 * point back to the organization contact through a parent key built from the shared id and the
 * contact packet table name.
 */
namespace UniversalMigrator.Extract.ZenleVik.Agents
{
    using System;
    using System.Collections.Generic;
    using UniversalMigrator.Agents;
    using UniversalMigrator.Common.ZenleVik.Agents;
    using UniversalMigrator.Connectivity.ZenleVik;
    using UniversalMigrator.Storage;

    /// <summary>
    /// Reads company records and yields one organization contact plus its addresses, custom field
    /// values and note as separate frames.
    /// </summary>
    internal class ContactAgent_Company : Agent<CompanyJson, Include_Any>
    {
        /// <summary>
        /// Each include flag is passed to FlagOptions.IsEnabled with false as the default, and each
        /// one gates exactly one block of ConvertItemAsync.
        /// </summary>
        public required Include_Contact Include_Contact { protected get; init; }
        public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
        public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
        public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
        public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
        public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
        public required Include_ContactNote Include_ContactNote { protected get; init; }
        /// <summary>
        /// Enumerated directly as the record source by GetItemsAsync.
        /// </summary>
        public required CompanyApiCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(
            CompanyJson Input,
            QueryExtractorInputContext InputContext)
        {
            // The id computed here is the Id of the contact, postal, email, web and note packets,
            // the base for the phone packet ids and, together with containerId, the parent key.
            string id =
                GetLeadPersonCompanyId(Input.Id);

            // The contact packet table name is paired with id in PolymorphicIds.From so that child
            // packets reference the contact packet rather than another kind sharing the same id.
            string containerId =
                MigrationDbContextTables.ContactPacket;

            if (FlagOptions.IsEnabled(Include_Contact, false))
            {
                // Unlike the other packets this one goes through Create, not CreateIfValid, so it
                // is emitted whenever its flag is on. An archived company is marked Deleted rather
                // than dropped. Source keeps the serialized raw record and its view URL.
                yield return new Frame<ContactPacket>
                {
                    Original =
                    {
                        Status =
                            Input.Archived
                                ? PacketStatus.Deleted
                                : PacketStatus.Active,

                        Id = id,

                        Kind =
                            ContactPacketKind.Organization,

                        FullName =
                            Input.Name,
                    },

                    Source =
                    {
                        Content =
                            Serialize(Input),

                        View_Url =
                            GetViewUrl(Input),
                    },
                }
                .WithMeta(Input)
                .Create();
            }

            if (FlagOptions.IsEnabled(Include_ContactPostalAddress, false))
            {
                // Missing address parts, including a null Address, become empty strings. Address1
                // and Address2 are passed as the two street lines, and CreateIfValid decides
                // whether the frame is emitted.
                yield return new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = id,

                        City =
                            Input.Address?.City ?? "",

                        Region =
                            Input.Address?.State ?? "",

                        PostalCode =
                            Input.Address?.Zip_Code ?? "",

                        Country =
                            Input.Address?.Country ?? "",

                        Parent =
                            PolymorphicIds
                                .From(id, containerId),
                    },
                }

                .WithStreets([
                            Input.Address?.Address1 ?? "",
                            Input.Address?.Address2 ?? "",
                ])

                .CreateIfValid();
            }

            // Two fixed entries: main phone and fax, both Work location with display order 1. They
            // differ only in kind and label.
            if (FlagOptions.IsEnabled(Include_ContactPhoneNumber, false))
            {
                (string, string, AddressPacketLocation, PhoneAddressPacketKind, int)[] PhoneNumbers =
                [
                    (
                        "MainPhoneNumber",
                        Input.Main_Phone_Number,
                        AddressPacketLocation.Work,
                        PhoneAddressPacketKind.Phone,
                        1
                    ),

                    (
                        "FaxPhoneNumber",
                        Input.Fax_Phone_Number,
                        AddressPacketLocation.Work,
                        PhoneAddressPacketKind.Fax,
                        1
                    ),
                ];

                foreach (
                    (
                        string PhoneNumberId,
                        string PhoneNumber,
                        AddressPacketLocation PhoneNumberLocation,
                        PhoneAddressPacketKind PhoneNumberKind,
                        int PhoneNumberOrder
                    )
                    in PhoneNumbers)
                {
                    // The label is folded into the Id, for example id with "MainPhoneNumber"
                    // versus id with "FaxPhoneNumber". This keeps the two phone packets of one
                    // company distinct while they share the same parent. A null number becomes ""
                    // before CreateIfValid.
                    yield return new Frame<PhoneAddressPacket>
                    {
                        Original =
                        {
                            Id =
                                Frame.AggregateId(
                                    id,
                                    PhoneNumberId
                                ),

                            Kind =
                                PhoneNumberKind,

                            DisplayOrder =
                                PhoneNumberOrder,

                            Location =
                                PhoneNumberLocation,

                            PhoneNumber =
                                PhoneNumber ?? "",

                            Parent =
                                PolymorphicIds
                                    .From(
                                        id,
                                        containerId
                                    ),
                        },
                    }
                    .CreateIfValid();
                }
            }

            if (FlagOptions.IsEnabled(Include_ContactEmailAddress, false))
            {
                // A null email becomes "". Emission is then left to CreateIfValid.
                yield return new Frame<EmailAddressPacket>
                {
                    Original =
                    {
                        Id = id,

                        Value =
                            Input.Email ?? "",

                        Parent =
                            PolymorphicIds
                                .From(id, containerId),
                    }
                }
                .CreateIfValid();
            }

            if (FlagOptions.IsEnabled(Include_ContactWebAddress, false))
            {
                // Same pattern as the email packet, with Website as the value.
                yield return new Frame<WebAddressPacket>
                {
                    Original =
                    {
                        Id = id,

                        Value =
                            Input.Website ?? "",

                        Parent =
                            PolymorphicIds
                                .From(id, containerId),
                    }
                }
                .CreateIfValid();
            }

            if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue, false))
            {
                // Custom field packets are forwarded unchanged, after all earlier packets for this
                // company and before the note.
                await foreach (
                    object? Item in
                    GetCustomFieldValuePacketsAsync(
                        id,
                        containerId,
                        Input
                    )
                    .DefaultAwait())
                {
                    yield return Item;
                }
            }

            if (FlagOptions.IsEnabled(Include_ContactNote, false))
            {
                // The note text is wrapped through TextMember.FromText, and CreateIfValid decides
                // whether it is emitted.
                yield return new Frame<NotePacket>
                {
                    Original =
                    {
                        Id = id,

                        Description =
                            TextMember.FromText(Input.Notes),

                        Parent =
                            PolymorphicIds
                                .From(id, containerId),
                    }
                }
                .CreateIfValid();
            }
        }

        protected override IAsyncEnumerable<CompanyJson> GetItemsAsync(
            System.Threading.CancellationToken Token)
        {
            // The cache object itself is the async sequence of company records. Nothing is copied
            // or filtered here.
            return Cache;
        }
    }
}
