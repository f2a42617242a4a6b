/*
 * Turns one legacy contact or client postal row into a stream of target packets: a person contact,
 * a postal address and three phone entries, each gated by its own include switch. All of them
 * share the parsed location. The address and phone packets all point at one parent id, which for
 * non-client rows is also the person packet's own id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using LegacyOutputEntity = UniversalMigrator.Extract.TorviLia.Legacy.ContactClientPostal;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class ContactClientPostalAgent : Agent<LegacyOutputEntity, Include_Any>
{
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(LegacyOutputEntity Input, QueryExtractorInputContext InputContext)
    {
        // The address id comes from the row's own Id, and the phone ids below are derived from it,
        // so the address and its phones stay tied to this row.
        string ContactPostalAddressId = GetContactPostalId(Input.Id);
        string ContactPacketTableName = MigrationDbContextTables.ContactPacket;
        // Client rows attach to the client's contact id. Other rows use the id built from
        // ContactPostalId, which is also the Id of the person packet emitted below.
        string ParentId = Input.IsClient ? GetContactClientId(Input.ClientId) : GetContactPostalAddressId(Input.ContactPostalId);
        AddressPacketLocation Location = AddressPacketLocations.Parse(Input.Location);
        // Client rows get no person packet here.
        if (Include_Contact.IsEnabled() && !Input.IsClient)
        {
            Frame<ContactPacket> Output = new Frame<ContactPacket>()
            {
                Original =
                {
                    Id = ParentId,
                    Kind = ContactPacketKind.Person,
                    FirstName = Input.FirstName,
                    LastName = Input.LastName
                }
            }.Create();
            yield return Output;
        }
        if (Include_ContactPostalAddress.IsEnabled())
        {
            // The four legacy street columns are handed to WithStreets in order, together with the
            // address frame.
            Frame<PostalAddressPacket> Output = PostalAddressPackets.WithStreets(new Frame<PostalAddressPacket>()
            {
                Original =
                {
                    Id = ContactPostalAddressId,
                    Location = Location,
                    AttentionTo = Input.FullName,
                    Parent = PolymorphicIds.From(ParentId, ContactPacketTableName)
                }
            }, [
                Input.Street_1,
                Input.Street_2,
                Input.Street_3,
                Input.Street_4
            ]).CreateIfValid();
            yield return Output;
        }
        if (Include_ContactPhoneNumber.IsEnabled())
        {
            (string PhoneNumberId, PhoneAddressPacketKind PhoneNumberKind, decimal? PhoneNumber)[] ContactPhoneNumberTuple =
            [
                (ContactPostalAddressDerivativeAbbreviation.Phone, PhoneAddressPacketKind.Phone, Input.Phone),
                (ContactPostalAddressDerivativeAbbreviation.Phone_International, PhoneAddressPacketKind.Phone, Input.Phone_International),
                (ContactPostalAddressDerivativeAbbreviation.Fax, PhoneAddressPacketKind.Fax, Input.Fax)
            ];
            // One packet is yielded per tuple, so every row produces three phone packets whether
            // or not its value is set; a null decimal interpolates to an empty string.
            foreach ((string PhoneNumberId, PhoneAddressPacketKind PhoneNumberKind, decimal? PhoneNumber) in ContactPhoneNumberTuple)
            {
                Frame<PhoneAddressPacket> Output = new Frame<PhoneAddressPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(ContactPostalAddressId, PhoneNumberId, ContactPostalAddressDerivativeAbbreviation.Derived),
                        Kind = PhoneNumberKind,
                        Location = Location,
                        PhoneNumber = $"{PhoneNumber}",
                        Parent = PolymorphicIds.From(ParentId, ContactPacketTableName)
                    }
                }.CreateIfValid();
                yield return Output;
            }
        }
    }
}
