/*
 * Converts one PST contact into migration packet frames, namely custom field values, email
 * addresses and phone addresses, through three async iterators. Each iterator gets the contact's
 * id from GetId and builds a fixed array of tuples from the contact's properties. It then yields
 * one frame per tuple, in array order, whatever the property holds, and passes on whatever
 * CreateIfValid returns. Each child id is built by Frame.AggregateId from the contact id and a
 * per-entry key. Each Parent points back to the contact as a ContactPacket row through
 * PolymorphicIds.From.
 */
using System.Collections.Generic;
using Independentsoft.Pst;
using Strings;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Pst.Agents
{
    internal partial class PstAgent
    {
        /// <summary>
        /// Emits four custom field values for the contact. Date properties go through OldIsNull and
        /// then CustomFieldValuePacket.StringValue, and string properties go through Coalesce, so
        /// every tuple carries a string or null value.
        /// </summary>
        private static async IAsyncEnumerable<object> ProtectContact(PstAgentContext Context, Contact Input)
        {
            // This one id is the prefix of every value id and the target of every Parent reference
            // built below, so all four frames hang off the same contact.
            string parent = GetId(Context, Input);
            // The table name is used twice: as the type tag on the parent reference and as the
            // prefix of the definition id. For the Birth_Date key, the value id is
            // AggregateId(contactId, Birth_Date) and the definition id is
            // AggregateId(ContactPacket, Birth_Date), so each contact gets its own value row but
            // contacts share one definition per field.
            string table = MigrationDbContextTables.ContactPacket;
            (
                string name,
                string? value
            )[] array =
            [
                (
                    CustomFieldDefinitionPacketNames.Marriage_Date,
                    CustomFieldValuePacket.StringValue((object?)Input.WeddingAnniversary.OldIsNull())
                ),
                (
                    CustomFieldDefinitionPacketNames.Assistant_Name,
                    Input.AssistentName.Coalesce()
                ),
                (
                    CustomFieldDefinitionPacketNames.Birth_Date,
                    CustomFieldValuePacket.StringValue((object?)Input.Birthday.OldIsNull())
                ),
                (
                    CustomFieldDefinitionPacketNames.Employer_Name,
                    Input.CompanyName.Coalesce()
                )
            ];

            // One frame is yielded per tuple, even when its value is null, so the caller always
            // receives four items for a contact.
            for (int i = 0; i < array.Length; i++)
            {
                var tuple = array[i];
                string customFieldKey = tuple.name;
                string? customFieldValue = tuple.value;
                // The nested object initializers assign into the Original and
                // CustomFieldDefinition instances that already exist rather than creating new
                // ones, so those members must be non-null after Frame construction.
                var item = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(parent, customFieldKey),
                        Value = customFieldValue,
                        Parent = PolymorphicIds.From(parent, table),
                        CustomFieldDefinition =
                        {
                            Id = Frame.AggregateId(table, customFieldKey)
                        }
                    }
                }.CreateIfValid<CustomFieldValuePacket>();
                // Yielding lazily means nothing is built until the caller enumerates, and the
                // caller sees the items in the order of the array.
                yield return item;
            }
        }

        /// <summary>
        /// Emits the contact's three email slots, with display orders 1, 2 and 3 following the slot
        /// number. The kind string for each slot comes from the string table and serves as both the
        /// id key and the reference code.
        /// </summary>
        private static async IAsyncEnumerable<object> ProtectContact2(PstAgentContext Context, Contact Input)
        {
            string parent = GetId(Context, Input);
            string table = MigrationDbContextTables.ContactPacket;
            (
                string kind,
                string Email,
                string? DisplayName,
                int displayOrder
            )[] array =
            [
                (
                    StringTable.Text39(),
                    Input.Email1Address,
                    Input.Email1DisplayName,
                    1
                ),
                (
                    StringTable.Text40(),
                    Input.Email2Address,
                    Input.Email2DisplayName,
                    2
                ),
                (
                    StringTable.Text41(),
                    Input.Email3Address,
                    Input.Email3DisplayName,
                    3
                )
            ];

            // The three slots are always emitted, including an empty slot whose address and
            // display name are both null.
            for (int i = 0; i < array.Length; i++)
            {
                var tuple = array[i];
                string type = tuple.kind;
                string? value = tuple.Email;
                string? subject = tuple.DisplayName;
                int i2 = tuple.displayOrder;
                // The location comes from the display name, not the address, and Parse receives
                // null whenever the slot has no display name.
                AddressPacketLocation location = AddressPacketLocations.Parse(subject);
                // Keying the id on the slot's kind string keeps the three emails of one contact
                // distinct. When Subject or Value is null, Text26 takes its place, so neither
                // field is left null on the packet.
                var item = new Frame<EmailAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(parent, type),
                        DisplayOrder = i2,
                        ReferenceCode = type,
                        Subject = subject ?? StringTable.Text26(),
                        Location = location,
                        Value = value ?? StringTable.Text26(),
                        Parent = PolymorphicIds.From(parent, table)
                    }
                }.CreateIfValid<EmailAddressPacket>();
                // Items come out in slot order 1, 2, 3, matching DisplayOrder.
                yield return item;
            }
        }

        /// <summary>
        /// Emits the contact's 17 phone, fax, TTY/TDD and telex properties as phone address
        /// packets. DisplayOrder counts within each location and kind pair rather than across the
        /// whole list. For example, the Business phones run 1 to 5 (business, business 2, callback,
        /// assistant, company main), while BusinessFax, also Business but of kind Fax, starts again
        /// at 1.
        /// </summary>
        private static async IAsyncEnumerable<object> ProtectContact3(PstAgentContext Context, Contact Input)
        {
            string parent = GetId(Context, Input);
            string table = MigrationDbContextTables.ContactPacket;
            (
                string kind,
                string phoneNumber,
                AddressPacketLocation location,
                PhoneAddressPacketKind phoneKind,
                int displayOrder
            )[] array =
            [
                (
                    StringTable.Text42(),
                    Input.HomePhone,
                    AddressPacketLocation.Residential,
                    PhoneAddressPacketKind.Phone,
                    1
                ),
                (
                    StringTable.Text43(),
                    Input.HomePhone2,
                    AddressPacketLocation.Residential,
                    PhoneAddressPacketKind.Phone,
                    2
                ),
                (
                    StringTable.Text44(),
                    Input.BusinessPhone,
                    AddressPacketLocation.Business,
                    PhoneAddressPacketKind.Phone,
                    1
                ),
                (
                    StringTable.Text45(),
                    Input.BusinessPhone2,
                    AddressPacketLocation.Business,
                    PhoneAddressPacketKind.Phone,
                    2
                ),
                (
                    StringTable.Text46(),
                    Input.CallbackPhone,
                    AddressPacketLocation.Business,
                    PhoneAddressPacketKind.Phone,
                    3
                ),
                (
                    StringTable.Text47(),
                    Input.AssistentPhone,
                    AddressPacketLocation.Business,
                    PhoneAddressPacketKind.Phone,
                    4
                ),
                (
                    StringTable.Text48(),
                    Input.CompanyMainPhone,
                    AddressPacketLocation.Business,
                    PhoneAddressPacketKind.Phone,
                    5
                ),
                (
                    StringTable.Text49(),
                    Input.CarPhone,
                    AddressPacketLocation.Cellular,
                    PhoneAddressPacketKind.Phone,
                    1
                ),
                (
                    StringTable.Text50(),
                    Input.CellularPhone,
                    AddressPacketLocation.Cellular,
                    PhoneAddressPacketKind.Phone,
                    2
                ),
                (
                    StringTable.Text51(),
                    Input.RadioPhone,
                    AddressPacketLocation.Cellular,
                    PhoneAddressPacketKind.Phone,
                    3
                ),
                (
                    StringTable.Text52(),
                    Input.OtherPhone,
                    AddressPacketLocation.Global,
                    PhoneAddressPacketKind.Phone,
                    1
                ),
                (
                    StringTable.Text53(),
                    Input.PrimaryPhone,
                    AddressPacketLocation.Global,
                    PhoneAddressPacketKind.Phone,
                    2
                ),
                (
                    StringTable.Text54(),
                    Input.TtyTddPhone,
                    AddressPacketLocation.Global,
                    PhoneAddressPacketKind.TtyTddPhone,
                    1
                ),
                (
                    StringTable.Text55(),
                    Input.BusinessFax,
                    AddressPacketLocation.Business,
                    PhoneAddressPacketKind.Fax,
                    1
                ),
                (
                    StringTable.Text56(),
                    Input.HomeFax,
                    AddressPacketLocation.Residential,
                    PhoneAddressPacketKind.Fax,
                    1
                ),
                (
                    StringTable.Text57(),
                    Input.PrimaryFax,
                    AddressPacketLocation.Global,
                    PhoneAddressPacketKind.Fax,
                    1
                ),
                (
                    StringTable.Text58(),
                    Input.Telex,
                    AddressPacketLocation.Cellular,
                    PhoneAddressPacketKind.Telex,
                    1
                )
            ];

            // Every entry yields a frame, so 17 items come out per contact whether or not the
            // properties are filled.
            for (int i = 0; i < array.Length; i++)
            {
                var tuple = array[i];
                string type = tuple.kind;
                string? value = tuple.phoneNumber;
                AddressPacketLocation location = tuple.location;
                PhoneAddressPacketKind phoneKind = tuple.phoneKind;
                int i2 = tuple.displayOrder;
                // Unlike emails, Subject here is the kind string itself, and a null number falls
                // back to Text26. The id key is again the kind string, so two entries with the
                // same kind text would produce the same id for one contact.
                var item = new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(parent, type),
                        Kind = phoneKind,
                        DisplayOrder = i2,
                        ReferenceCode = type,
                        Subject = type,
                        Location = location,
                        PhoneNumber = value ?? StringTable.Text26(),
                        Parent = PolymorphicIds.From(parent, table)
                    }
                }.CreateIfValid<PhoneAddressPacket>();
                // Items come out in array order: residential, business and cellular phones first,
                // then global numbers, TTY/TDD, faxes and telex.
                yield return item;
            }
        }
    }
}
