/*
 * Turns each court record from a cached query into contact packets: one party packet for the court
 * itself, plus postal, e-mail, phone and web address packets. GetItemsAsync supplies the courts
 * from Cache, and ConvertItemAsync streams the packets for one court. Each packet group is
 * switched on or off by its own Include_* property. Every address packet builds its Id from the
 * court's id and a fixed label, and its Parent points at the court's row in the contact packet
 * table.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.MerusCase.Caching;
using SysCollections = System.Collections.Generic;
using SysThreading = System.Threading;

namespace UniversalMigrator.Extract.MerusCase.Agents
{
    /// <summary>
    /// The five Include_* properties and Cache are required init-only values, so they are all set
    /// when the agent is constructed and read only by the two overrides below.
    /// </summary>
    class CourtContactAgent : Agent<CourtJson, Include_Any>
    {
        /// <summary>Target. Whether to generate a person packet from the input.</summary>
        public required Include_Contact Include_Contact { protected get; init; }

        /// <summary>Target. Whether to generate a postal address packet from the input.</summary>
        public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

        /// <summary>Target. Whether to generate one or more e-mail address packets from the input.</summary>
        public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

        /// <summary>Target. Whether to generate one or more phone address packets from the input.</summary>
        public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

        /// <summary>Target. Whether to generate one or more web address packets from the input.</summary>
        public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }

        /// <summary>Target. The aggregated table data to operate on.</summary>
        public required CourtApiQuery Cache { protected get; init; }

        /// <summary>
        /// Yields in a fixed order: contact, postal, e-mails, phones and faxes, then web. With
        /// every flag on, that is up to ten yields per court (1 + 1 + 2 + 5 + 1). Records the shown
        /// code does not use, such as InputContext and ApiClient, play no part in the output.
        /// </summary>
        protected override async SysCollections::IAsyncEnumerable<object> ConvertItemAsync(CourtJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
        {
            // Computed once so the contact packet's Id and every child packet's Id and Parent are
            // based on the same value.
            var CourtId = GetCourtId(Input.Id);
            // Parent references are built from this table and CourtId even when Include_Contact is
            // off, so children always point at where the court's contact packet would be.
            var PacketTable = MigrationDbContextTables.ContactPacket;

            if (FlagOptions.IsEnabled(Include_Contact))
            {
                // Null text fields become empty strings. Status maps Active true to Active and
                // false to Inactive. The serialized input is kept as Source content. Unlike the
                // address packets, this one goes through Create rather than CreateIfValid.
                var Sois = new Frame<ContactPacket>
                {
                    Original =
                    {
                        Status = Input.Active ? PacketStatus.Active : PacketStatus.Inactive,
                        Id = CourtId,
                        Kind = ContactPacketKind.IdentifiedParty,
                        ReferenceCode = Input.Abbreviation ?? string.Empty,
                        FullName = Input.Dropdown_Label ?? string.Empty,
                    },
                    Source = { Content = Input.Serialize() },
                }.Create();

                // Yielded before any address packet, so a consumer sees the parent ahead of its
                // children.
                yield return Sois;
            }

            if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
            {
                // A one-row array keeps this block the same shape as the multi-row blocks below.
                // County and Country ride in a nested tuple, which the foreach pattern unpacks.
                var AddressRecords =
                    new[]
                    {
                        (Converter.PrimaryAddressLabel, Input.Address_Label, Input.Street_1, Input.Street_2, Input.City, Input.State, Input.Zip, (Input.County, Input.Country)),
                    };

                // The nested parentheses deconstruct the inner (County, Country) tuple in place.
                foreach (var (AddressId, AddressLabel, Street1, Street2, City, State, Zip, (County, Country)) in AddressRecords)
                {
                    // Subject falls back to an empty string, but AddressPacketLocations.Parse
                    // receives the raw label, which may be null. Both street lines are always
                    // passed to WithStreets, with null replaced by an empty string.
                    var Sois =
                        new Frame<PostalAddressPacket>
                        {
                            Original =
                            {
                                Id = Frame.AggregateId(CourtId, AddressId),
                                Subject = AddressLabel ?? string.Empty,
                                Location = AddressPacketLocations.Parse(AddressLabel),
                                City = City ?? string.Empty,
                                Region = State ?? string.Empty,
                                PostalCode = Zip ?? string.Empty,
                                County = County ?? string.Empty,
                                Country = Country ?? string.Empty,
                                Parent = PolymorphicIds.From(CourtId, PacketTable),
                            },
                        }
                        .WithStreets([Street1 ?? string.Empty, Street2 ?? string.Empty])
                        .CreateIfValid();

                    yield return Sois;
                }
            }

            // E-mail packets are built only when the e-mail flag is enabled, independent of the
            // contact flag.
            if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
            {
                // Two slots, primary and alternative, with display orders 1 and 2. For example,
                // the alternative address gets Id AggregateId(CourtId, AlternativeAddressLabel)
                // and DisplayOrder 2. Convert.ToInt32(1) is simply the int 1.
                var AddressRecords =
                    new[]
                    {
                        (AddressId: Converter.PrimaryAddressLabel, Location: AddressPacketLocation.Work, Ordinal: Convert.ToInt32(1), Value: Input.Email_Deprecated),
                        (AddressId: Converter.AlternativeAddressLabel, Location: AddressPacketLocation.Work, Ordinal: Convert.ToInt32(2), Value: Input.Alternate_Email_Deprecated),
                    };

                foreach (var (AddressId, Location, Ordinal, Value) in AddressRecords)
                {
                    // A null e-mail becomes an empty string before CreateIfValid decides whether
                    // the packet is produced.
                    var Sois =
                        new Frame<EmailAddressPacket>
                        {
                            Original =
                            {
                                Id = Frame.AggregateId(CourtId, AddressId),
                                DisplayOrder = Ordinal,
                                Location = Location,
                                Value = Value ?? string.Empty,
                                Parent = PolymorphicIds.From(CourtId, PacketTable),
                            },
                        }
                        .CreateIfValid();

                    yield return Sois;
                }
            }

            if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
            {
                // Phones and faxes share one id space, so all five labels differ. Display order
                // restarts at 1 for faxes because the kind separates them, which gives phones
                // orders 1, 2, 3 and faxes orders 1, 2. The court record carries one fax, so the
                // second fax slot has no value and CreateIfValid drops it.
                var AddressRecords =
                    new[]
                    {
                        (AddressId: Converter.PrimaryAddressLabel, Location: AddressPacketLocation.Work, Kind: PhoneAddressPacketKind.Phone, Ordinal: Convert.ToInt32(1), Value: Input.Phone_Deprecated),
                        (AddressId: Converter.AlternativeAddressLabel, Location: AddressPacketLocation.Work, Kind: PhoneAddressPacketKind.Phone, Ordinal: Convert.ToInt32(2), Value: Input.Alternate_Phone_Deprecated),
                        (AddressId: Converter.Alternative2AddressLabel, Location: AddressPacketLocation.Work, Kind: PhoneAddressPacketKind.Phone, Ordinal: Convert.ToInt32(3), Value: Input.Alternate_Phone_2_Deprecated),
                        (AddressId: Converter.Tertiary1AddressLabel, Location: AddressPacketLocation.Work, Kind: PhoneAddressPacketKind.Fax, Ordinal: Convert.ToInt32(1), Value: Input.Fax_Deprecated),
                        (AddressId: Converter.Tertiary2AddressLabel, Location: AddressPacketLocation.Work, Kind: PhoneAddressPacketKind.Fax, Ordinal: Convert.ToInt32(2), Value: (string?)null),
                    };

                // Kind travels with each row, so one loop serves both phones and faxes.
                foreach (var (AddressId, Location, Kind, Ordinal, Value) in AddressRecords)
                {
                    // Kind is what separates a fax from a phone that has the same DisplayOrder.
                    var Sois =
                        new Frame<PhoneAddressPacket>
                        {
                            Original =
                            {
                                Id = Frame.AggregateId(CourtId, AddressId),
                                Kind = Kind,
                                DisplayOrder = Ordinal,
                                Location = Location,
                                PhoneNumber = Value ?? string.Empty,
                                Parent = PolymorphicIds.From(CourtId, PacketTable),
                            },
                        }
                        .CreateIfValid();

                    yield return Sois;
                }
            }

            // A single work web address, labelled primary, with display order 1.
            if (FlagOptions.IsEnabled(Include_ContactWebAddress))
            {
                var AddressRecords =
                    new[]
                    {
                        (AddressId: Converter.PrimaryAddressLabel, Location: AddressPacketLocation.Work, Ordinal: Convert.ToInt32(1), Value: Input.Website_Deprecated),
                    };

                foreach (var (AddressId, Location, Ordinal, Value) in AddressRecords)
                {
                    // Built the same way as the e-mail packets, with a null website becoming an
                    // empty string before CreateIfValid.
                    var Sois =
                        new Frame<WebAddressPacket>
                        {
                            Original =
                            {
                                Id = Frame.AggregateId(CourtId, AddressId),
                                DisplayOrder = Ordinal,
                                Location = Location,
                                Value = Value ?? string.Empty,
                                Parent = PolymorphicIds.From(CourtId, PacketTable),
                            },
                        }
                        .CreateIfValid();

                    yield return Sois;
                }
            }
        }

        /// <summary>
        /// The courts come straight from Cache, which this method returns as the item sequence.
        /// </summary>
        protected override SysCollections::IAsyncEnumerable<CourtJson> GetItemsAsync(SysThreading::CancellationToken Token)
        {
            return Cache;
        }
    }
}
