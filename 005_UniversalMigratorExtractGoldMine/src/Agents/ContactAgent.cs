/*
 * Turns each cached Contact1 record into a stream of packet frames: one person contact, one phone
 * packet per non-blank phone or fax slot, one postal address, and job title and employer custom
 * field values. Each of the four groups is produced only when its include flag is enabled.
 * GetItemsAsync supplies the records from the injected cache, and ConvertItemAsync yields frames
 * lazily per record. Child packets point back to the contact through a parent reference built from
 * the contact Id and the contact packet collection name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.GoldMine.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.GoldMine.Agents
{
    internal class ContactAgent : Agent<Contact1, Include_Any>
    {
        /// <summary>
        /// Each include flag gates one group in ConvertItemAsync and is checked with false as the
        /// second argument to FlagOptions.IsEnabled.
        /// </summary>
        public required Include_Contact Include_Contact { protected get; init; }
        public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
        public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
        public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
        /// <summary>
        /// Sole item source: GetItemsAsync hands this cache out as the record sequence.
        /// </summary>
        public required Contact1Cache Cache { protected get; init; }
        protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact1 Input, QueryExtractorInputContext InputContext)
        {
            // A null record Id falls back to StringPool.Default(); this Id names the contact and
            // postal address and is the parent Id for every child packet.
            string? Id = Input.Id ?? StringPool.Default();
            string ParentCollectionName = MigrationDbContextTables.ContactPacket;
            if (FlagOptions.IsEnabled(Include_Contact, false))
            {
                string First = StringPool.Default();
                string Middle = StringPool.Default();
                string Last = StringPool.Default();
                string Prefix = StringPool.Default();
                string Suffix = StringPool.Default();
                // FullName keeps the raw text even when parsing fails, in which case every name
                // part stays at the pooled default.
                string? FullName = Input.Contact;
                // Parsing tries every known name format; several middle names are joined with
                // single spaces into one MiddleName.
                if (PersonNameFormatExtensions.TryParse(PersonNameFormats.All, Input.Contact, out PersonName PersonName))
                {
                    First = PersonName.First;
                    Middle = PersonName.Middle.JoinSpace();
                    Last = PersonName.Last;
                    Prefix = PersonName.Prefix;
                    Suffix = PersonName.Suffix;
                }
                // Created and Updated timestamps are shifted to the target time zone, and the user
                // fields become polymorphic user references.
                yield return new Frame<ContactPacket>()
                {
                    Original =
                    {
                        Id = Id,
                        Kind = ContactPacketKind.Person,
                        FullName = FullName,
                        Prefix = Prefix,
                        FirstName = First,
                        MiddleName = Middle,
                        LastName = Last,
                        Suffix = Suffix,
                        Created =
                        {
                            At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                            By = PolymorphicIds.FromUser(Input.Created_By),
                        },
                        Updated =
                        {
                            At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                            By = PolymorphicIds.FromUser(Input.Updated_By),
                        },
                    }
                }.Create();
            }
            if (FlagOptions.IsEnabled(Include_ContactPhoneNumber, false))
            {
                // The four slots keep fixed ordinals before blank numbers are filtered out, so
                // DisplayOrder can have gaps: with Phone2 blank, the frames carry 1, 3 and 4.
                foreach ((int Ordinal, string? Number, string? Kind, AddressPacketLocation DefaultLocation, PhoneAddressPacketKind DefaultKind) in
                    new[]
                    {
                        (1, Input.Phone1, Input.Phone1_Type, AddressPacketLocation.Work, PhoneAddressPacketKind.Standard),
                        (2, Input.Phone2, Input.Phone2_Type, AddressPacketLocation.Home, PhoneAddressPacketKind.Standard),
                        (3, Input.Phone3, Input.Phone3_Type, AddressPacketLocation.Other, PhoneAddressPacketKind.Standard),
                        (4, Input.Fax1, Input.Fax1_Type, AddressPacketLocation.Home, PhoneAddressPacketKind.Fax)
                    }.Where(x => x.Item2.IsNotBlank()).ToArray())
                {
                    // The slot's type text picks location and phone kind, and unparsed text falls
                    // back to that slot's defaults, such as Home and Fax for Fax1.
                    AddressPacketLocation Location = AddressPacketLocations.Parse(Kind, DefaultLocation);
                    PhoneAddressPacketKind PhoneKind = PhoneAddressPacketKinds.Parse(Kind, DefaultKind);
                    yield return new Frame<PhoneAddressPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(Input.Id, $"{Ordinal}"),
                            Kind = PhoneKind,
                            DisplayOrder = Ordinal,
                            Subject = Kind,
                            Location = Location,
                            PhoneNumber = Number,
                            Parent = PolymorphicIds.From(Id, ParentCollectionName),
                        }
                    }.Create();
                }
            }
            if (FlagOptions.IsEnabled(Include_ContactPostalAddress, false))
            {
                // The address shares the contact Id, is always marked primary with location Other,
                // and takes its three street lines through WithStreets; CreateIfValid is used here
                // instead of Create.
                yield return new Frame<PostalAddressPacket>()
                {
                    Original =
                    {
                        Id = Id,
                        Location = AddressPacketLocation.Other,
                        IsPrimary = true,
                        City = Input.Address_City,
                        Region = Input.Address_Region,
                        PostalCode = Input.Address_PostalCode,
                        Country = Input.Address_Country,
                        Parent = PolymorphicIds.From(Id, ParentCollectionName),
                    }
                }.WithStreets([Input.Address_Street1, Input.Address_Street2, Input.Address_Street3]).CreateIfValid();
            }
            if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue, false))
            {
                // Title and Company are stored as string values under the job title and employer
                // name definitions, each referenced by its definition name.
                foreach ((string DefinitionName, string? Value) in new[]
                {
                    (CustomFieldDefinitionPacketNames.Job_Title, CustomFieldValuePacket.StringValue(Input.Title)),
                    (CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldValuePacket.StringValue(Input.Company)),
                })
                {
                    yield return new Frame<CustomFieldValuePacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(Id, DefinitionName),
                            Value = Value,
                            Parent = PolymorphicIds.From(Id, ParentCollectionName),
                            CustomFieldDefinition = { Id = DefinitionName },
                        }
                    }.CreateIfValid();
                }
            }
        }
        /// <summary>
        /// The cache itself is returned as the async sequence of records.
        /// </summary>
        protected override IAsyncEnumerable<Contact1> GetItemsAsync(CancellationToken Token = default) => Cache;
    }
}
