/*
 * Converts a PST contact into child address packets: three postal ones (work, home, other) and
 * three web ones (business home page, personal home page, FTP site). Each method builds a fixed
 * array of tuples, then loops over it, building one Frame per tuple and yielding what
 * CreateIfValid returns. Every packet's Id comes from the contact's id plus the tuple's reference
 * code, and its Parent points at that contact in the contact packet table. Nothing runs until the
 * sequence is enumerated.
 */
using Independentsoft.Pst;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Pst.Agents
{

    internal partial class PstAgent : Agent<object, Include_Any>
    {

        /// <summary>
        /// Yields one item per tuple, in work, home, other order, so three items per contact
        /// whatever CreateIfValid returns.
        /// </summary>
        private async IAsyncEnumerable<object> ContactAddresses(PstAgentContext Context, Independentsoft.Pst.Contact Input)
        {
            // This id anchors both the Id of every child and its Parent link, tying all three
            // packets to the same contact.
            var InputId = PstAgent.GetId(Context, Input);
            var ParentTable = MigrationDbContextTables.ContactPacket;

            // The first element feeds both the Id suffix and ReferenceCode. The remaining elements
            // are the contact's fields for that location.
            var AddressRecords = new[]
            {
                (AddressIndex: Strings.StringTable.Text59(), Location: AddressPacketLocation.Work, Order: 1, Input.BusinessAddress, Input.BusinessAddressStreet, Input.BusinessAddressCity, Input.BusinessAddressState, Postal: (Input.BusinessAddressPostalCode, Input.BusinessAddressPostOfficeBox, Input.BusinessAddressCountry)),
                (AddressIndex: Strings.StringTable.Text60(), Location: AddressPacketLocation.Home, Order: 1, Input.HomeAddress, Input.HomeAddressStreet, Input.HomeAddressCity, Input.HomeAddressState, Postal: (Input.HomeAddressPostalCode, Input.HomeAddressPostOfficeBox, Input.HomeAddressCountry)),
                (AddressIndex: Strings.StringTable.Text61(), Location: AddressPacketLocation.Other, Order: 1, Input.OtherAddress, Input.OtherAddressStreet, Input.OtherAddressCity, Input.OtherAddressState, Postal: (Input.OtherAddressPostalCode, Strings.StringTable.Text26(), Input.OtherAddressCountry)),
            };

            // The deconstruction is positional, so for the work tuple Street1 is BusinessAddress
            // and Street2 is BusinessAddressStreet.
            foreach (var (AddressIndex, AddressLocation, Order, Street1, Street2, City, State, (PostalCode, PostOfficeBox, Country)) in AddressRecords)
            {

                // Each null field falls back to the same string-table default, so these properties
                // are never null.
                var AddressPacket = new Frame<PostalAddressPacket>
                {
                    Original =
                    {

                        Id = Frame.AggregateId(InputId, AddressIndex),
                        DisplayOrder = Order,
                        ReferenceCode = AddressIndex,

                        Location = AddressLocation,
                        City = City ?? Strings.StringTable.Text26(),
                        Region = State ?? Strings.StringTable.Text26(),
                        PostalCode = PostalCode ?? Strings.StringTable.Text26(),
                        Country = Country ?? Strings.StringTable.Text26(),

                        Parent = PolymorphicIds.From(InputId, ParentTable),

                    },
                }.WithStreets([Street2 ?? Strings.StringTable.Text26()]).CreateIfValid();

                yield return AddressPacket;
            }
        }

        /// <summary>
        /// Works like ContactAddresses but for web addresses, also yielding three items per
        /// contact.
        /// </summary>
        private async IAsyncEnumerable<object> ContactWebAddresses(PstAgentContext Context, Independentsoft.Pst.Contact Input)
        {
            var InputId = PstAgent.GetId(Context, Input);
            var ParentTable = MigrationDbContextTables.ContactPacket;

            var WebRecords = new[]
            {
                (WebAddressIndex: Strings.StringTable.Text62(), Value: Input.BusinessHomePage, Location: AddressPacketLocation.Work, Order: 1),
                (WebAddressIndex: Strings.StringTable.Text63(), Value: Input.PersonalHomePage, Location: AddressPacketLocation.Home, Order: 1),
                (WebAddressIndex: Strings.StringTable.Text64(), Value: Input.FtpSite, Location: AddressPacketLocation.Other, Order: 1),
            };

            foreach (var (WebAddressIndex, InputValue, Location, Order) in WebRecords)
            {

                // A null page or site value is replaced by the shared string-table default.
                var WebAddressPacket = new Frame<WebAddressPacket>
                {
                    Original =
                    {

                        Id = Frame.AggregateId(InputId, WebAddressIndex),
                        DisplayOrder = Order,
                        ReferenceCode = WebAddressIndex,

                        Location = Location,
                        Value = InputValue ?? Strings.StringTable.Text26(),

                        Parent = PolymorphicIds.From(InputId, ParentTable),

                    },
                }.CreateIfValid();

                yield return WebAddressPacket;
            }
        }
    }

}
