/*
 * Turns one legacy client contact record into a stream of migration frames: a contact packet, then
 * its postal, email and phone address packets, in that order. Each section runs only when its own
 * include toggle is enabled, and the toggles are supplied through the required init-only
 * properties. Every address packet builds its id from the contact id plus a fixed per-slot packet
 * constant. Each one also points back to the contact through a polymorphic parent reference.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.EvlaVel.Legacy;
using UniversalMigrator.Storage;
using AddressPackets = UniversalMigrator.Storage.AddressPackets;

namespace UniversalMigrator.Extract.EvlaVel.Agents;

internal class ClientContactAgent
    : Agent<ClientContact, Include_Any>
{
    public required Include_Contact Include_Contact
    {
        protected get;
        init;
    }

    public required Include_ContactEmailAddress Include_ContactEmailAddress
    {
        protected get;
        init;
    }

    public required Include_ContactPhoneNumber Include_ContactPhoneNumber
    {
        protected get;
        init;
    }

    public required Include_ContactPostalAddress Include_ContactPostalAddress
    {
        protected get;
        init;
    }

    /// <summary>
    /// Yields nothing when every toggle is disabled. The sections are independent, so turning off
    /// the contact section still emits address packets whose parent points at the contact id.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ClientContact Input, QueryExtractorInputContext InputContext)
    {
        var ContactId = ClientContactId(Input.Id);
        // Names the contact table for the polymorphic parent reference that each address packet
        // pairs with ContactId.
        var Parent = MigrationDbContextTables.ContactPacket;
        if (Include_Contact.IsEnabled())
        {
             // The name is split into kind and parts, and the unsplit FullName is stored alongside
             // them.
             ContactPacket.ParseName(Input.FullName, out var Kind, out var Prefix, out var First, out var Middle, out var Last, out var Suffix);
            yield return new Frame<ContactPacket>
            {
                 Original =
                 {
                     Id = ContactId, Kind = Kind, FullName = Input.FullName, Prefix = Prefix, FirstName = First, MiddleName = Middle, LastName = Last, Suffix = Suffix,
                 },
            }.Create();
        }

        if (Include_ContactPostalAddress.IsEnabled())
        {
            var Street1 = AddressPackets.Street1;
            var Street2 = AddressPackets.Street2;
            var RegisteredAgentPostalAddressAddresses = new[] { (Street: Input.PostalAddress, Packet: Street1), (Street: Input.LegalAddress, Packet: Street2) };
            // Grouping ignores case, so "1 Main St" and "1 MAIN ST" give a single packet whose
            // street keeps the first spelling seen, which is the postal one. Groups with blank
            // keys are dropped.
            var RegisteredAgentPostalAddresses = RegisteredAgentPostalAddressAddresses.GroupBy(x => x.Street, StringComparer.InvariantCultureIgnoreCase).Where(x => x.Key.IsNotBlank()).ToList();
            foreach (var RegisteredAgentPostalAddress in RegisteredAgentPostalAddresses)
            {
                var Street = RegisteredAgentPostalAddress.Key;
                // When both addresses share a group, the candidates are Street1 then Street2 in
                // array order, and Coalesce chooses among them. So the id slot depends on which
                // addresses matched.
                var Packet = RegisteredAgentPostalAddress.Select(x => x.Packet).Coalesce();
                yield return new Frame<PostalAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(ContactId, Packet),
                        Location = AddressPacketLocation.Offsite,
                        Parent = PolymorphicIds.From(ContactId, Parent),
                    },
                }.WithStreets([Street]).CreateIfValid();
            }
        }

        if (Include_ContactEmailAddress.IsEnabled())
        {
            // A single-entry array keeps the same loop shape as the other sections. The email
            // value is not blank-checked here, unlike the postal streets.
            var EmailAddresses = new[] { (Packet: AddressPackets.Email, Value: Input.Email) };
            foreach (var EmailAddress in EmailAddresses)
            {
                var (Packet, Value) = EmailAddress;
                yield return new Frame<EmailAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(ContactId, Packet),
                        Location = AddressPacketLocation.Offsite,
                        Value = Value,
                        Parent = PolymorphicIds.From(ContactId, Parent),
                    },
                }.CreateIfValid();
            }
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // Each phone gets a fixed id slot (Land, Cell, Fax). Only the main number is primary,
            // the cell is marked onsite, and the fax uses the fax kind. Empty numbers are not
            // filtered before CreateIfValid.
            var RegisteredAgentPhoneAddresses = new[] { (Packet: AddressPackets.Land, Value: Input.Phone_Main, Location: AddressPacketLocation.Offsite, Kind: PhoneAddressPacketKind.Human, Primary: true), (Packet: AddressPackets.Cell, Input.Phone_Cell, Location: AddressPacketLocation.Onsite, Kind: PhoneAddressPacketKind.Human, Primary: false), (AddressPackets.Fax, Value: Input.Phone_Fax, Location: AddressPacketLocation.Offsite, Kind: PhoneAddressPacketKind.Fax, Primary: false) };
            foreach (var RegisteredAgentPhoneAddress in RegisteredAgentPhoneAddresses)
            {
                var (Packet, Value, Location, Kind, Primary) = RegisteredAgentPhoneAddress;
                yield return new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(ContactId, Packet),
                        Kind = Kind,
                        Location = Location,
                        IsPrimary = Primary,
                        PhoneNumber = Value,
                        Parent = PolymorphicIds.From(ContactId, Parent),
                    },
                }.CreateIfValid();
            }
        }
    }
}
