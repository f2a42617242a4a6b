/*
 * Turns each lead record into a stream of migration packets. For a contact these are a person
 * contact, its postal address, phone numbers, email address and custom field values; for a matter
 * built from the lead's case they are the matter and its own custom field values. GetItemsAsync
 * hands the injected query to the base Agent as the item source, and ConvertItemAsync maps one
 * lead to its packets in a fixed order. Each packet group is gated by its own Include flag, so any
 * subset can be switched off independently. Child packets point back to the contact or matter
 * through PolymorphicIds built from the ids computed at the top of ConvertItemAsync.
 */
using System.Text.Json;
using App;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZenleVik.Agents
{
    /// <summary>
    /// Agent over LeadJson items; every required Include property must be set in the object
    /// initializer, and each one switches one packet group on or off.
    /// </summary>
    internal class ContactAgent_Lead : Agent<LeadJson, Include_Any>
    {
        public required Include_Contact Include_Contact { protected get; init; }
        public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
        public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
        public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
        public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
        public required Include_Matter Include_Matter { protected get; init; }
        public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
        /// <summary>
        /// Acts as the lead source, since GetItemsAsync returns this query directly as the
        /// enumerable of leads.
        /// </summary>
        public required LeadApiQuery Cache { protected get; init; }
        protected override async IAsyncEnumerable<object> ConvertItemAsync(LeadJson Input, QueryExtractorInputContext InputContext)
        {
            // The contact id and matter id are computed once so that every child packet's Id and
            // Parent line up with the packet they belong to. The contact id comes from the lead's
            // own Id, while the matter id comes from the attached case, which may be null.
            string contactPacketId = GetLeadPersonCompanyId(Input.Id);
            string ContactParentTableName = MigrationDbContextTables.ContactPacket;
            string matterPacketId = GetMatterId(Input.Case?.Id);
            string MatterParentTableName = MigrationDbContextTables.MatterPacket;
            if (FlagOptions.IsEnabled(Include_Contact, false))
            {
                // The contact is the only packet finished with Create instead of CreateIfValid. It
                // alone carries the serialized lead in Source, and WithMeta adds the lead
                // metadata. Missing name parts fall back to StringTable.Text79(), while FullName
                // is joined with spaces from the parts that pass WhereIsNotBlank.
                Frame<ContactPacket> contactPacket = new Frame<ContactPacket>()
                {
                    Original =
                    {
                        Id = contactPacketId,
                        Kind = ContactPacketKind.Person,
                        FullName = new[] { Input.First_Name, Input.Middle_Initial, Input.Last_Name }.WhereIsNotBlank().JoinSpace(),
                        FirstName = Input.First_Name ?? StringTable.Text79(),
                        MiddleName = Input.Middle_Initial ?? StringTable.Text79(),
                        LastName = Input.Last_Name ?? StringTable.Text79(),
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                        View_Url = GetViewUrl(Input),
                    },
                }.WithMeta(Input).Create();
                yield return contactPacket;
            }
            if (FlagOptions.IsEnabled(Include_ContactPostalAddress, false))
            {
                // Reuses the contact id as its own Id and parents on the contact packet table.
                // Both street lines go through WithStreets, each falling back to
                // StringTable.Text79() when the address or that line is missing.
                Frame<PostalAddressPacket> postalAddressPacket = new Frame<PostalAddressPacket>()
                {
                    Original =
                    {
                        Id = contactPacketId,
                        City = Input.Address?.City ?? StringTable.Text79(),
                        Region = Input.Address?.State ?? StringTable.Text79(),
                        PostalCode = Input.Address?.Zip_Code ?? StringTable.Text79(),
                        Country = Input.Address?.Country ?? StringTable.Text79(),
                        Parent = PolymorphicIds.From(contactPacketId, ContactParentTableName),
                    },
                }.WithStreets(new[] { Input.Address?.Address1 ?? StringTable.Text79(), Input.Address?.Address2 ?? StringTable.Text79() }).CreateIfValid();
                yield return postalAddressPacket;
            }
            // Each tuple maps one lead phone field to a label, location and display order. All
            // three use kind Phone and order 1, differing only in label and location.
            if (FlagOptions.IsEnabled(Include_ContactPhoneNumber, false))
            {
                (string Kind, string? Number, AddressPacketLocation PhoneAddressPacketLocation, PhoneAddressPacketKind PhoneAddressPacketKind, int PhoneAddressPacketOrder)[] phoneAddress = new[]
                {
                    (StringTable.Text116(), Input.Cell_Phone_Number, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Phone, 1),
                    (StringTable.Text117(), Input.Home_Phone_Number, AddressPacketLocation.Home, PhoneAddressPacketKind.Phone, 1),
                    (StringTable.Text118(), Input.Work_Phone_Number, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, 1),
                };
                for (int i = 0; i < phoneAddress.Length; i ++)
                {
                    (string Kind, string? Number, AddressPacketLocation PhoneAddressPacketLocation, PhoneAddressPacketKind PhoneAddressPacketKind, int PhoneAddressPacketOrder) = phoneAddress[i];
                    // The Id is aggregated from the contact id plus the slot's label, so mobile,
                    // home and work get separate ids instead of all sharing the bare contact id.
                    Frame<PhoneAddressPacket> phoneAddressPacket = new Frame<PhoneAddressPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(contactPacketId, Kind),
                            Kind = PhoneAddressPacketKind,
                            DisplayOrder = PhoneAddressPacketOrder,
                            Location = PhoneAddressPacketLocation,
                            PhoneNumber = Number ?? StringTable.Text79(),
                            Parent = PolymorphicIds.From(contactPacketId, ContactParentTableName),
                        },
                    }.CreateIfValid();
                    // The loop yields the CreateIfValid result for every slot, whether or not the
                    // lead has that number; a missing number is replaced by the Text79 fallback
                    // first.
                    yield return phoneAddressPacket;
                }
            }
            if (FlagOptions.IsEnabled(Include_ContactEmailAddress, false))
            {
                // Only the lead's single Email field is mapped, so one email packet keyed directly
                // on the contact id is enough.
                Frame<EmailAddressPacket> emailAddressPacket = new Frame<EmailAddressPacket>()
                {
                    Original =
                    {
                        Id = contactPacketId,
                        Value = Input.Email ?? StringTable.Text79(),
                        Parent = PolymorphicIds.From(contactPacketId, ContactParentTableName),
                    },
                }.CreateIfValid();
                yield return emailAddressPacket;
            }
            if (FlagOptions.IsEnabled(Include_Matter, false))
            {
                // Uses the case-derived matter id, so a lead without a case still gets whatever
                // GetMatterId returns for null. The lead details become the description, and the
                // lead's view URL is reused as the matter's source link.
                Frame<MatterPacket> lead = new Frame<MatterPacket>()
                {
                    Original =
                    {
                        Id = matterPacketId,
                        Description = Input.Lead_Details ?? StringTable.Text79(),
                    },
                    Source =
                    {
                        View_Url = GetViewUrl(Input),
                    },
                }.CreateIfValid();
                yield return lead;
            }
            // Birthdate goes through CustomFieldValuePacket.StringValue so every entry is a string
            // pair. Each Name both keys the packet Id and selects the static field definition on
            // the contact table.
            if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue, false))
            {
                (string Name, string Value)[] customFields = new[]
                {
                    (CustomFieldDefinitionPacketNames.DriversLicense_Number, Input.Drivers_License_Number),
                    (CustomFieldDefinitionPacketNames.DriversLicense_Issuer, Input.Drivers_License_State),
                    (CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.Birthdate)),
                };
                for (int i = 0; i < customFields.Length; i ++)
                {
                    (string Name, string Value) = customFields[i];
                    Frame<CustomFieldValuePacket> customFieldValue = new Frame<CustomFieldValuePacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(contactPacketId, Name),
                            Value = Value ?? StringTable.Text79(),
                            Parent = PolymorphicIds.From(contactPacketId, ContactParentTableName),
                            CustomFieldDefinition =
                            {
                                Id = GetStaticCustomFieldDefinitionId(ContactParentTableName, Name),
                            },
                        },
                    }.CreateIfValid();
                    yield return customFieldValue;
                }
            }
            // ReferredBy stores the id that GetLeadPersonCompanyId builds for the referring lead.
            // This is the same function that produced this lead's contact id, so the value names
            // that lead's contact packet. The referral source is mapped through
            // GetReferralSourceId.
            if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue, false))
            {
                (string Name, string Value)[] customFields = new[]
                {
                    (CustomFieldDefinitionPacketNames.ReferredBy, GetLeadPersonCompanyId(Input.Referred_By?.Id)),
                    (CustomFieldDefinitionPacketNames.Referral_Source, GetReferralSourceId(Input.Referral_Source_Reference?.Id)),
                };
                for (int i = 0; i < customFields.Length; i ++)
                {
                    (string Name, string Value) = customFields[i];
                    // These values are keyed and parented on the matter id and matter table rather
                    // than the contact, so they attach to the matter packet built above.
                    Frame<CustomFieldValuePacket> customFieldValue = new Frame<CustomFieldValuePacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(matterPacketId, Name),
                            Value = Value ?? StringTable.Text79(),
                            CustomFieldDefinition =
                            {
                                Id = GetStaticCustomFieldDefinitionId(MatterParentTableName, Name),
                            },
                            Parent = PolymorphicIds.From(matterPacketId, MatterParentTableName),
                        },
                    }.CreateIfValid();
                    yield return customFieldValue;
                }
            }
            // The same flag also gates the extra matter custom field values from
            // GetCustomFieldValuePacketsAsync, which are passed through unchanged after the two
            // fixed ones.
            if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue, false))
            {
                await foreach (object customFieldValuePacket in GetCustomFieldValuePacketsAsync(matterPacketId, MatterParentTableName, Input).DefaultAwait())
                {
                    yield return customFieldValuePacket;
                }
            }
        }
        /// <summary>
        /// Returns the injected Cache query itself as the stream of leads.
        /// </summary>
        protected override IAsyncEnumerable<LeadJson> GetItemsAsync(CancellationToken Token) => Cache;
    }
}
