/*
 * Turns one legacy client-employee contact row into a lazy stream of migration packets. These are
 * a contact for the employee, a relationship tying that contact as employee to the client's
 * contact, and email, phone and postal address records. Each kind is yielded only while its
 * matching include switch is enabled. When the employee has no name, no employee contact or
 * relationship is produced, and the address records are parented to the client's contact instead,
 * though their ids are still built from the employee id.
 */
namespace UniversalMigrator.Extract.EvlaVel.Agents;

using Legacy;
using Storage;
using UniversalMigrator.Agents;

/// <inheritdoc />
internal class ClientEmployeeContactAgent : Agent<ClientEmployeeContact, Include_Any>
{
    /// <summary>
    /// Each include switch must be set at initialization, and only this agent and its subclasses
    /// can read it back; one switch gates each packet kind below.
    /// </summary>
    required public Include_Contact Include_Contact
    {
        protected get;
        init;
    }

    required public Include_ContactEmailAddress Include_ContactEmailAddress
    {
        protected get;
        init;
    }

    required public Include_ContactPhoneNumber Include_ContactPhoneNumber
    {
        protected get;
        init;
    }

    required public Include_ContactPostalAddress Include_ContactPostalAddress
    {
        protected get;
        init;
    }

    required public Include_ContactRelatedContact Include_ContactRelatedContact
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ClientEmployeeContact Input, QueryExtractorInputContext InputContext)
    {
        var clientContactId = ClientContactId(Input.ClientId);
        var employeeContactId = ClientEmployeeContactId(Input.Id);
        // contactId is the contact that the address records hang under; it starts as the
        // employee's own contact.
        var contactId = employeeContactId;
        var contactPacketTable = MigrationDbContextTables.ContactPacket;

        // A blank name means there is nothing to build an employee contact from, so the records
        // fall back to the client's contact. This also makes the two equality checks below fail.
        if (Input.FullName.IsBlank())
        {
            contactId = clientContactId;
        }

        if (Include_Contact.IsEnabled() && contactId == employeeContactId)
        {
            // The full name is split into a kind plus prefix, first, middle, last and suffix
            // parts, which fill the new contact alongside the unsplit name.
            ContactPacket.ParseName(
                    Input.FullName,
                    out var Kind,
                    out var Prefix,
                    out var FirstName,
                    out var MiddleName,
                    out var LastName,
                    out var Suffix);

            yield return new Frame<ContactPacket>()
            {
                Original = 
                {
                    Id = employeeContactId,
                    Kind = Kind,
                    FullName = Input.FullName,
                    Prefix = Prefix,
                    FirstName = FirstName,
                    MiddleName = MiddleName,
                    LastName = LastName,
                    Suffix = Suffix,
                }
            }.Create();
        }
        // The relationship reuses the employee contact id as its own id. The client's contact is
        // the employer parent, and the employee contact is the child, with the row's title as its
        // role.
        if (Include_ContactRelatedContact.IsEnabled() && contactId == employeeContactId)
        {
            yield return new Frame<ContactRelatedEntityPacket>()
            {
                Original = 
                {
                    Id = employeeContactId,
                    Parent = 
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = clientContactId,
                        Kind = ContactRelatedEntityPacketKind.Employer,
                    },
                    Child = 
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = contactId,
                        Kind = ContactRelatedEntityPacketKind.Employee,
                        Role = Input.Title,
                    },
                }
            }.Create();
        }

        if (Include_ContactEmailAddress.IsEnabled())
        {
            // A one-entry list, so at most one email packet per row. Its id combines the employee
            // id with the email kind.
            foreach (var (Kind, Input_Value) in new []
                    {
                        (ContactEmailAddressPacketKind.Email, Input.Email),
                    }
            )
            {
                yield return new Frame<EmailAddressPacket>()
                {
                    Original = 
                    {
                        Id = Frame.AggregateId(employeeContactId, Kind),
                        Location = AddressPacketLocation.Office,
                        Value = Input_Value,
                        Parent = PolymorphicIds.From(contactId, contactPacketTable),
                    }
                }.CreateIfValid();
            }
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // Four phone columns map to four packets. Only the home number is marked primary, only
            // fax uses the fax kind, and home, work and cell differ by location. Ids pair the
            // employee id with each column's kind, so the four stay distinct under the same
            // parent.
            foreach (var (Kind, Input_Value, Location, PhoneKind, IsPrimary) in new []
                    {
                        (ContactPhoneNumberPacketKind.Phone_Home, Input.Phone_Home, AddressPacketLocation.Residence, PhoneAddressPacketKind.OfficeMain, true),
                        (ContactPhoneNumberPacketKind.Phone_Work, Input.Phone_Work, AddressPacketLocation.Office, PhoneAddressPacketKind.OfficeMain, false),
                        (ContactPhoneNumberPacketKind.Phone_Cell, Input.Phone_Cell, AddressPacketLocation.Mobile, PhoneAddressPacketKind.OfficeMain, false),
                        (ContactPhoneNumberPacketKind.Phone_Fax, Input.Phone_Fax, AddressPacketLocation.Office, PhoneAddressPacketKind.OfficeFax, false),
                    }
            )
            {
                yield return new Frame<PhoneAddressPacket>()
                {
                    Original = 
                    {
                        Id = Frame.AggregateId(employeeContactId, Kind),
                        Kind = PhoneKind,
                        Location = Location,
                        IsPrimary = IsPrimary,
                        PhoneNumber = Input_Value,
                        Parent = PolymorphicIds.From(contactId, contactPacketTable),
                    }
                }.CreateIfValid();
            }
        }

        if (Include_ContactPostalAddress.IsEnabled())
        {
            // A single postal address comes from the one PostalAddress column. Its id is built
            // from the employee id alone, since there is only one per row.
            yield return PostalAddressPackets.WithStreets(
                    new Frame<PostalAddressPacket>()
                    {
                        Original = 
                        {
                            Id = Frame.AggregateId(employeeContactId),
                            Parent = PolymorphicIds.From(contactId, contactPacketTable),
                        }
                    },
                    [Input.PostalAddress]
                ).CreateIfValid();
        }
    }
}
