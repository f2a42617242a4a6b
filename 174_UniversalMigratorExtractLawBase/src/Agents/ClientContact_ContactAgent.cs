/*
 * Converts each client contact record into up to two packets, a person contact and a residence
 * postal address. Each packet is emitted only when FlagOptions reports its own include option as
 * enabled. Both packets use the same source id, and the address names the contact packet as its
 * parent through that id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LawBase.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LawBase.Agents;

class ClientContact_ContactAgent : Agent<ClientContact_Contact, Include_Any>
{
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ClientContact_Contact Input, QueryExtractorInputContext InputContext)
    {
        string SourceId = ClientContactSourceId(Input.Id);

        // The parent table is fixed, so the address links to the contact packet by SourceId
        // whether or not the contact packet is emitted in this pass.
        string ParentPacketTable = MigrationDbContextTables.ContactPacket;

        if (FlagOptions.IsEnabled(Include_Contact, false))
        {
            Frame<ContactPacket> Frame = new()
            {
                Original = new()
                {
                    Id = SourceId,

                    Kind = ContactPacketKind.Person,

                    ReferenceCode = Input.Id,

                    FullName = Input.FullName
                }
            };

            yield return Frame.Create();
        }

        if (FlagOptions.IsEnabled(Include_ContactPostalAddress, false))
        {
            Frame<PostalAddressPacket> Frame = new()
            {
                Original = new()
                {
                    Id = SourceId,

                    DisplayOrder = 1,

                    Location = AddressPacketLocation.Residence,

                    City = Input.Address_City,
                    Region = Input.Address_Region,

                    PostalCode = Input.Address_PostalCode,

                    Parent = PolymorphicIds.From(SourceId, ParentPacketTable)
                }
            };

            // The streets are address line one and the PO box. A blank PO box becomes "Empty", and
            // any other value is concatenated onto an empty string, so "Box 7" stays "Box 7". The
            // finished address frame is emitted only if valid.
            yield return PostalAddressPackets.WithStreets(Frame,
            [
                Input.Address_Line1,
                Input.Address_PoBox.IsBlank() ? "Empty" : "" + Input.Address_PoBox
            ]).CreateIfValid();
        }
    }
}
