/*
 * Turns cached contact records into contact detail packets for the migration store. GetItemsAsync
 * hands the cached query over as the item stream, and ConvertItemAsync then runs on each record.
 * For each record it builds frames for email, web address, phone, an employer custom field value
 * and social addresses, and each group runs only when its include flag is enabled. Every frame's
 * parent is the contact packet for the record's contact id, and every frame id joins that contact
 * id with a per-field key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Threading;

using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.VFairs;
using UniversalMigrator.Common.VFairs.Caching;
using UniversalMigrator.Common.VFairs.Caching.Queries;
using UniversalMigrator.Common.VFairs.Caching.Resources;
using UniversalMigrator.Connectivity.VFairs;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.VFairs.Agents
{
    /// <summary>
    /// ContactDetailAgent reads all the records from the cached query and shapes them into contact detail packets.
    /// </summary>
    internal class ContactDetailAgent
        : Agent<
            DynamicContactJson,
            Include_Any>
    {

        /// <summary>
        /// Field keys looked up in each record's dynamic field map through GetValue; the text must
        /// match the source field names exactly, or the lookup yields null.
        /// </summary>
        protected const string Key_FirstName = "first_name";
        protected const string Key_LastName = "last_name";
        protected const string Key_Email = "email";
        protected const string Key_Phone = "phone";
        protected const string Key_WebsiteUrl = "website_url";
        protected const string Key_LinkedInUrl = "linkedin_url";
        protected const string Key_TwitterUrl = "twitter_url";
        protected const string Key_InstagramUrl = "instagram_url";
        protected const string Key_FacebookUrl = "fb_url";
        protected const string Key_Tagline = "tag_line";
        protected const string Key_Title = "job_title";
        protected const string Key_CompanyName = "company_name";
        protected const string Key_Country = "country";
        protected const string Key_Address = "address";

        /// <summary>
        /// Include flags, each checked with FlagOptions.IsEnabled before its group in
        /// ConvertItemAsync; a disabled flag means no frames of that kind are produced for any
        /// record.
        /// </summary>
        public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
        public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
        public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
        public required Include_ContactSocialAddress Include_ContactSocialAddress { protected get; init; }
        public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

        /// <summary>
        /// Source of the records; GetItemsAsync returns it directly as the sequence of
        /// DynamicContactJson items.
        /// </summary>
        public required ContactDetailApiQuery Cache { protected get; init; }


        /// <summary>
        /// Returns null when Input is null, its Fields map is null or the key has no entry, because
        /// each step of the chain stops on null and default of string is null.
        /// </summary>
        protected string GetValue(DynamicContactJson Input, string Field)
            => Input?.Fields?.TryGetValue(Field)?.Value ?? default!;

        /// <summary>
        /// With every flag on, one record yields eight frames: one email, one web address, one
        /// phone, one custom field value and four social addresses. Each frame passes through
        /// CreateIfValid before it is yielded.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(DynamicContactJson Input, QueryExtractorInputContext InputContext)
        {

            // The contact id serves both as the prefix of every packet id below and as the parent
            // reference, so all packets of a record point to the same contact row.
            var registrantId = GetContactId(Input.Id);
            var contactTable = MigrationDbContextTables.ContactPacket;

            // -----= Contacts =-----

            // email

            if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
            { 
                // A one-element tuple array keeps this group in the same shape as the social group
                // below. The id comes from the contact id plus "email", so a contact gets at most
                // one email frame, and running the agent again on the same record produces the
                // same id.
                foreach (var (Type, Value, Location, Order) in
                new[] {
                    (Type: Key_Email, Value: GetValue(Input, Key_Email), Location: AddressPacketLocation.Work, Order: 1)
                })
                    yield return new Frame<EmailAddressPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(registrantId, Type),
                            DisplayOrder = Order,

                            Subject = Type ?? default!,
                            Location = Location,
                            Value = Value ?? default!,

                            Parent = PolymorphicIds.From(registrantId, contactTable),
                        },
                    }.CreateIfValid();

            }


            // webaddress

            if (FlagOptions.IsEnabled(Include_ContactWebAddress))
            {
                // Same pattern as email, read from website_url, with the id keyed on
                // "website_url".
                foreach (var (Type, Value, Location, Order) in
                new[] {
                    (Type: Key_WebsiteUrl, Value: GetValue(Input, Key_WebsiteUrl), Location: AddressPacketLocation.Work, Order: 1)
                })
                    yield return new Frame<WebAddressPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(registrantId, Type),
                            DisplayOrder = Order,

                            Subject = Type ?? default!,
                            Location = Location,
                            Value = Value ?? default!,

                            Parent = PolymorphicIds.From(registrantId, contactTable),
                        },
                    }.CreateIfValid();
            }

            // phone numbers
            if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
            { 
                // The phone value goes into PhoneNumber rather than Value, and the frame is tagged
                // with the Phone kind and the Work location.
                foreach (var (Type, Value, Location, Kind, Order) in
                new[] {
                    (Type: Key_Phone, Value: GetValue(Input, Key_Phone), Location: AddressPacketLocation.Work, Kind: PhoneAddressPacketKind.Phone, Order: 1)
                })
                    yield return new Frame<PhoneAddressPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(registrantId, Type),
                            Kind = Kind,
                            DisplayOrder = Order,

                            Subject = Type ?? default!,
                            Location = Location,
                            PhoneNumber = Value ?? default!,

                            Parent = PolymorphicIds.From(registrantId, contactTable),
                        },
                    }.CreateIfValid();

                }
              

            // custom field values
            if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue))
            {
                // company_name is stored as the Employer_Name custom field. The value id is per
                // contact, while the definition id joins the contact table with the field name, so
                // every contact's value points to one shared definition. Unlike the other groups,
                // Value is passed on without a null coalesce.
                foreach (var (Name, Value) in
                new[] {
                    (Name: CustomFieldDefinitionPacketNames.Employer_Name, Value: GetValue(Input, Key_CompanyName))
                })
                    yield return new Frame<CustomFieldValuePacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(registrantId, Name),

                            Value = Value,

                            Parent = PolymorphicIds.From(registrantId, contactTable),
                            CustomFieldDefinition =
                            {
                                Id = Frame.AggregateId(contactTable, Name),
                            },
                        },
                    }.CreateIfValid();

               

            }

            // social media

            if (FlagOptions.IsEnabled(Include_ContactSocialAddress))
            { 
                // The four platform keys give four separate ids per contact. The key fills both
                // Subject and Platform, and the URL text goes into Alias; for example, twitter_url
                // becomes an X social address whose id is keyed on the X platform value.
                foreach (var (Key, Value) in
                new[] {
                    (Key: SocialAddressPacketPlatforms.Instagram, Value: GetValue(Input, Key_InstagramUrl)),
                    (Key: SocialAddressPacketPlatforms.LinkedIn, Value: GetValue(Input, Key_LinkedInUrl)),
                    (Key: SocialAddressPacketPlatforms.X, Value: GetValue(Input, Key_TwitterUrl)),
                    (Key: SocialAddressPacketPlatforms.Facebook, Value: GetValue(Input, Key_FacebookUrl))
                })
                    yield return new Frame<SocialAddressPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(registrantId, Key),

                            Subject = Key ?? default!,
                            Alias = Value ?? default!,
                            Platform = Key ?? default!,

                            Parent = PolymorphicIds.From(registrantId, contactTable),
                        },
                    }.CreateIfValid();

                 
            }

               
        }

        /// <summary>
        /// No filtering or paging happens here; every item the cached query enumerates reaches
        /// ConvertItemAsync.
        /// </summary>
        protected override IAsyncEnumerable<DynamicContactJson> GetItemsAsync(CancellationToken Token)
            => Cache;

    }
}
