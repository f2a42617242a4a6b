/*
 * Converts each legacy "Contact6" entry into migration packets for every contact it holds that has
 * a non-blank name: a contact record, a home postal address, an email address, and mobile and fax
 * numbers. Each packet kind is yielded only when its own include switch is enabled. All packets
 * share one source id built from the entry id, the contact's index and its title, so they link
 * back to the same contact.
 */
using System.Collections.Generic;
using static UniversalMigrator.Agents.FlagOptions;
using static UniversalMigrator.Storage.MigrationDbContextTables;
using static UniversalMigrator.Storage.PolymorphicIds;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LawBase.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.AddressPacketLocation;
using static UniversalMigrator.Storage.ContactPacketKind;
using static UniversalMigrator.Storage.PhoneAddressPacketKind;
using static UniversalMigrator.Storage.UserPacket;

namespace UniversalMigrator.Extract.LawBase.Agents;

/// <summary>
/// LawBase contact persons of the "Contact6" data entry
/// </summary>
internal class Contact6_ContactAgent
   : Agent<Contact6_Contact, Include_Any>
{
   /// <summary>
   /// Required switches set at construction; each one gates one kind of packet below, separately
   /// from the agent's Include_Any type argument.
   /// </summary>
   public required Include_Contact Include_Contact { protected get; init; }
   public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
   public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
   public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

   /// <summary>
   /// Yields lazily, one contact at a time, always in this order: contact, postal address, email,
   /// mobile, fax.
   /// </summary>
   protected override async IAsyncEnumerable<object> ConvertItemAsync(
      Contact6_Contact Input,
      QueryExtractorInputContext InputContext)
   {
      // The index from WithIndexes goes into the id, so two contacts in one entry with the same
      // title still get different ids.
      foreach (var (ContactIndex, Contact) in Input.AllContacts().WithIndexes())
      {
         // A contact with a blank name is skipped entirely, so none of its addresses or numbers
         // are emitted either.
         if (Contact.Name.IsNotBlank())
         {
            ParseName(Contact.Name, out var FirstName, out var MiddleName, out var LastName);
            // This id is reused for the contact, postal address and email packets; the phone
            // packets derive their own ids from it so mobile and fax stay distinct.
            var Id = Contact6SourceId(Input.Id, ContactIndex, Contact.Title);
            var ContactId = MigrationDbContextTables.ContactPacket;

            if (Include_Contact.IsEnabled(false))
            {
               yield return new Frame<ContactPacket>
               {
                  Original =
                  {
                     Id = Id,
                     Kind = Contact.IsCompany ? ContactPacketKind.Company : Person,
                     FullName = Contact.Name,
                     FirstName = FirstName,
                     MiddleName = MiddleName,
                     LastName = LastName,
                     Title = Contact.Title
                  }
               }.Create();
            }

            if (Include_ContactPostalAddress.IsEnabled(false)) yield return Storage.PostalAddressPacket.Create(Id, ContactId, Id, Id.AddressId()
            , AddressPacketLocation.Home, 0, Contact.Address);

            if (Include_ContactEmailAddress.IsEnabled(false))
            {
               // Whatever CreateIfValid returns is yielded as is; the frame decides validity, not
               // this method.
               yield return new Frame<EmailAddressPacket>
               {
                  Original =
                  {
                     Id = Id,
                     DisplayOrder = 0,
                     Location = AddressPacketLocation.Home,
                     Value = Contact.Email,
                     Parent = PolymorphicIds.FromContact(Id)
                  }
               }.CreateIfValid();
            }

            if (Include_ContactPhoneNumber.IsEnabled(false))
            {
               yield return new Frame<PhoneAddressPacket>
               {
                  Original =
                  {
                     Id = Id.PhoneMobileId(),
                     Kind = PhoneAddressPacketKind.Mobile,
                     DisplayOrder = 0,
                     Location = AddressPacketLocation.Home,
                     PhoneNumber = Contact.Phone,
                     Parent = PolymorphicIds.FromContact(Id)
                  }
               }.CreateIfValid();
            }

            // Fax shares the phone-number switch with mobile, so both are emitted or both are
            // skipped.
            if (Include_ContactPhoneNumber.IsEnabled(false))
            {
               yield return new Frame<PhoneAddressPacket>
               {
                  Original =
                  {
                     Id = Id.PhoneFaxId(),
                     Kind = PhoneAddressPacketKind.Fax,
                     DisplayOrder = 0,
                     Location = AddressPacketLocation.Home,
                     PhoneNumber = Contact.Fax,
                     Parent = PolymorphicIds.FromContact(Id)
                  }
               }.CreateIfValid();
            }
         }
      }
   }
}
