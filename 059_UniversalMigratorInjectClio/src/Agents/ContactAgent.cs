/*
 * Adds or updates Clio contacts from contact packets, with the group concurrency override set to
 * AgentConcurrency.None. Each packet's kind is mapped to a Clio contact type, and its full name is
 * split into first, middle and last parts. Blank names are replaced with placeholder values. The
 * request is then sent as an add when the frame has no stored result id, and as an update of that
 * id otherwise.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Entities.Json;
namespace UniversalMigrator.Inject.Clio.Agents;

internal class ContactAgent : Agent<ContactPacket, ContactJson, Include_Contact>
{
    protected override int Maximum_Concurrent_Groups()
    {
        return AgentConcurrency.None;
    }
    protected override async Task<ContactJson> InjectItemAsync(Frame<ContactPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        #region Send request to API

        ContactJson? output = null;
        // Only Person and Company are accepted; any other kind throws an invalid-enum error that
        // lists those two allowed values.
        ContactType kind = Input.Final.Kind switch
        {
            ContactPacketKind.Person => ContactType.Person,
            ContactPacketKind.Company => ContactType.Company,
            _ => throw StorageAccess.InvalidEnum(Input, Input.Final.Kind, x => x.Final.Kind, [ContactPacketKind.Person, ContactPacketKind.Company])
        };

        string? title = Input.Final.Title;

        Input.Final.FullName_Parse(out string? firstName, out string? middleName, out string? lastName);
        string? fullName = Input.Final.FullName;
        switch (kind)
        {
            case ContactType.Person:
                // Placeholders are used only when both the first and last names are blank; a
                // person with just a first name or just a last name keeps it unchanged.
                if (firstName.IsBlank() && lastName.IsBlank())
                {
                    firstName = VirtualRecords.Contact.Unnamed.FirstName();
                    lastName = VirtualRecords.Contact.Unnamed.LastName();
                }
                break;
            case ContactType.Company:
                // For companies the title from the packet is discarded and replaced with
                // UM.String().
                title = UM.String();
                // Only the full name gets a placeholder for companies; the parsed first, middle
                // and last names are still sent as they are.
                if(fullName.IsBlank())
                {
                    fullName = VirtualRecords.Contact.Unnamed.FullName();
                }
                break;
        }


        ContactRequest input = new()
        {
            Type = kind,
            Title = title,
            Prefix = Input.Final.Prefix,
            First_Name = firstName,
            Middle_Name = middleName,
            Last_Name = lastName,
            Name = fullName,
        };

        if (ApiClients.BestOrAny([Input]) is { } client)
        {
            // A blank result id means this contact has no earlier injection, so it is added;
            // otherwise the stored id is updated, so a rerun does not create a second contact.
            if (Input.Result.Id.IsBlank())
            {
                output = await client.WithoutCaching.Contacts.AddItem.ByData(input).AsDataOrExceptionAsync().DefaultAwait();
            }
            else
            {
                if (Input.Result.Id.Parse().AsLong().TryGetValue() is { } contactId)
                {
                    output = await client.WithoutCaching.Contacts.UpdateItem.WithId(contactId).ByData(input).AsDataOrExceptionAsync().DefaultAwait();
                }
                else
                {
                    // A stored id that does not parse as a long throws instead of falling back to
                    // adding a new contact.
                    throw new UnparsableResultIdException();
                }
            }
        }
        else
        {
            //There is no immediate assertion that we should consider the job compromised from this
            //This state should not exist, but what file doesn't? so. we produce a result_exception
            //to inspect later, and workarround this in the meantime.
            throw new NoValidApiClientException();
        }
        #endregion

        return output;
    }
}
