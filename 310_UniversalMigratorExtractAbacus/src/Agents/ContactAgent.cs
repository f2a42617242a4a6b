/*
 * Turns each cached contact into migration frames: the contact packet, one postal address, and one
 * frame per email address, phone number and web address. Items come from the injected contact
 * cache through GetItemsAsync, and ConvertItemAsync streams the frames for one contact. Each of
 * the five parts is emitted only when its include flag is set, since all default to off. Child
 * frames point back to the contact through a parent id built from the contact's aggregate id.
 * Labels, locations and phone kinds come from the entry's note, its column's configured
 * description and the column name.
 */
using System.CommandLine;
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Extract.Abacus.Agents;
using UniversalMigrator.Data;
using LegacyTables = UniversalMigrator.Extract.Abacus.Legacy.Constants.Tables;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Abacus.Agents
{
    /// <summary>
    /// Contact agent whose dependencies are all required init properties, so it cannot be built
    /// without every include flag and cache.
    /// </summary>
    class ContactAgent : Agent<Contact, Include_Any>
    {
        public required Include_Contact Include_Contact { protected get; init; }
        public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
        public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
        public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
        public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
        /// <summary>
        /// Source of the contacts; GetItemsAsync returns it directly as the item stream.
        /// </summary>
        public required ContactCache Cache { protected get; init; }
        /// <summary>
        /// Only its key set is used: a contact whose id is a key is treated as a company.
        /// </summary>
        public required CompanyContactCache CompanyContacts { protected get; init; }
        /// <summary>
        /// Column configurations by column name; they supply the descriptions used for labels and
        /// for location and kind parsing.
        /// </summary>
        public required ContactTableConfigurationCache ContactConfig { protected get; init; }

        /// <summary>
        /// Yields frames lazily in a fixed order (contact, postal, emails, phones, web), so a
        /// disabled flag skips only that group.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
        {
            // One aggregate id per contact; it is the contact packet's id, the postal address id
            // and the parent reference of every child.
            var aggregateId = Frame.AggregateId(Input.Id);
            var parent = MigrationDbContextTables.ContactPacket;

            // Company status is set by membership in the company cache, not by any field on the
            // contact.
            var company = this.CompanyContacts.ById.ContainsKey(Input.Id);


            if (FlagOptions.IsEnabled(this.Include_Contact, enabledByDefault: false))
            {
                // A company's full name is its last name alone; a person's is first and last name
                // joined by Constants.Joiner, e.g. "Anna" and "Meier" become "Anna" + Joiner +
                // "Meier".
                yield return new Frame<ContactPacket>
                {
                    Original =
                    {
                        Id = aggregateId,
                        Kind = (company ? ContactPacketKind.Company : ContactPacketKind.Person),
                        ReferenceCode = Input.ReferenceCode,
                        FullName = company ? Input.LastName : $"{Input.FirstName}{Constants.Joiner}{Input.LastName}",
                        FirstName = Input.FirstName,
                        LastName = Input.LastName,
                        Created =
                        {
                            At = Input.Created_At.WithTimeZone(this.TargetTimeZone.Value),
                            By = PolymorphicIds.FromUser(Input.Created_By),
                        },
                    }
                }.Create();
            }

            if (FlagOptions.IsEnabled(this.Include_ContactPostalAddress, enabledByDefault: false))
            {
                // A contact has at most one postal address, always shown first and located at
                // Work; the four address lines go to WithStreets, and CreateIfValid decides
                // whether a frame is emitted.
                yield return PostalAddressPackets.WithStreets(new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = aggregateId,
                        DisplayOrder = 0L,
                        Location = AddressPacketLocation.Work,
                        City = Input.Address_City,
                        Region = Input.Address_Region,
                        PostalCode = Input.Address_PostalCode,
                        Parent = PolymorphicIds.From(aggregateId, parent),
                    }
                }, [Input.Address_Line1, Input.Address_Line2, Input.Address_Line3, Input.Address_Line4]).CreateIfValid();
            }


            if (FlagOptions.IsEnabled(this.Include_ContactEmailAddress, enabledByDefault: false))
            {
                // The index from WithIndexes becomes DisplayOrder, so entries keep their source
                // order.
                foreach (var (i, x) in Input.EmailAddresses.WithIndexes())
                {
                    var note = x.Note;
                    var description = GetDescription(x);
                    var label = GetLabel(note, description);
                    var location = GetLocation(note, description, x.Column);

                    // The id includes the column, so each email column of a contact gets its own
                    // stable id.
                    yield return new Frame<EmailAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(Input.Id, x.Column),
                            DisplayOrder = i,
                            Subject = label,
                            Location = location,
                            Value = x.Value,
                            Parent = PolymorphicIds.From(aggregateId, parent),
                        }
                    }.CreateIfValid();
                }
            }

            if (FlagOptions.IsEnabled(this.Include_ContactPhoneNumber, enabledByDefault: false))
            {
                foreach (var (i, x) in Input.PhoneNumbers.WithIndexes())
                {
                    var note = x.Note;
                    var description = GetDescription(x);
                    var label = GetLabel(note, description);
                    var location = GetLocation(note, description, x.Column);
                    var type = GetType(note, description, x.Column);
                    // Only phone numbers are passed through CleanCustomFieldValue; email and web
                    // values are stored as read.
                    var value = CleanCustomFieldValue(x.Value);

                    yield return new Frame<PhoneAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(aggregateId, x.Column),
                            Kind = type,
                            DisplayOrder = i,
                            Subject = label,
                            Location = location,
                            PhoneNumber = value,
                            Parent = PolymorphicIds.From(aggregateId, parent),
                        }
                    }.CreateIfValid();
                }
            }

            if (FlagOptions.IsEnabled(this.Include_ContactWebAddress, enabledByDefault: false))
            {
                foreach (var (i, x) in Input.WebAddresses.WithIndexes())
                {
                    var note = x.Note;
                    var description = GetDescription(x);
                    var label = GetLabel(note, description);
                    // Web addresses fall back to Work instead of Other when nothing in note,
                    // description or column names a location.
                    var location = GetLocation(note, description, x.Column, Default: AddressPacketLocation.Work);

                    yield return new Frame<WebAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(aggregateId, x.Column),
                            DisplayOrder = i,
                            Subject = label,
                            Location = location,
                            Value = x.Value,
                            Parent = PolymorphicIds.From(aggregateId, parent),
                        }
                    }.CreateIfValid();
                }
            }
        }

        /// <summary>
        /// If the column has no configuration or its description is null, the fixed fallback _.YNS
        /// is used.
        /// </summary>
        string GetDescription(ContactAddress Input)
            => ContactConfig.ById.TryGetValue(Input.Column, default(ColumnConfiguration))?.Description ?? _.YNS;

        /// <summary>
        /// Keeps the non-blank values of note and description and joins them; with a blank note the
        /// label is the description alone.
        /// </summary>
        string GetLabel(string Note, string Description)
            => new[] { Note, Description }.WhereIsNotBlank().JoinSeparator();

        /// <summary>
        /// Tries note, then description, then column, and takes the first that does not parse to
        /// Unkown; e.g. if the note parses to Unkown and the description to a real location, the
        /// description wins, and Default applies only when all three give Unkown.
        /// </summary>
        AddressPacketLocation GetLocation(string Note, string Description, string Column, AddressPacketLocation Default = AddressPacketLocation.Other)
            => new[] {
                    AddressPacketLocations.Parse(Note,                  defaultValue: AddressPacketLocation.Unkown),
                    AddressPacketLocations.Parse(Description,           defaultValue: AddressPacketLocation.Unkown),
                    AddressPacketLocations.Parse(Column,                defaultValue: AddressPacketLocation.Unkown),
                    Default
                }.Where(x => x is not AddressPacketLocation.Unkown).FirstOrDefault();


        /// <summary>
        /// Same precedence as GetLocation, but yields the phone kind, falling back to Other.
        /// </summary>
        PhoneAddressPacketKind GetType(string Note, string Description, string Column, PhoneAddressPacketKind Default = PhoneAddressPacketKind.Other)
            => new[] {
                    PhoneAddressPacketKinds.Parse(Note,                  defaultValue: PhoneAddressPacketKind.Unkown),
                    PhoneAddressPacketKinds.Parse(Description,           defaultValue: PhoneAddressPacketKind.Unkown),
                    PhoneAddressPacketKinds.Parse(Column,                defaultValue: PhoneAddressPacketKind.Unkown),
                    Default
                }.Where(x => x is not PhoneAddressPacketKind.Unkown).FirstOrDefault();

        protected override IAsyncEnumerable<Contact> GetItemsAsync(CancellationToken Token) => this.Cache;
    }
}
