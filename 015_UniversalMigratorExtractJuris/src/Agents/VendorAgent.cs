/*
 * Turns one legacy Vendor row into a stream of contact packets, each section emitted only when its
 * include switch is enabled: the contact itself, a postal address, two phone numbers and
 * membership in the vendor contact category. Every packet derives its id from the vendor id, and
 * the dependent packets name the contact table as parent, so they all attach to the same contact.
 */
namespace UniversalMigrator.Extract.Juris.Agents;





using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Juris.Legacy;
using UniversalMigrator.Storage;

internal class VendorAgent
  : Agent<Vendor, Include_Any>
{
  /// <summary>
  /// These required switches are set at construction and gate the four sections of ConvertItemAsync
  /// independently, so any mix of packets may be produced.
  /// </summary>
  public required Include_Contact Include_Contact { protected get; init; }
  public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
  public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
  public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
  protected override async IAsyncEnumerable<object> ConvertItemAsync(Vendor Input, QueryExtractorInputContext InputContext)
  {
        // This one value keys the contact and, directly or combined with a second key, every
        // dependent packet below.
        var Ids = VendorId(Input.Id);

                    // Paired with Ids through From, this makes the parent reference to the contact
                    // record.
                    var parentType = MigrationDbContextTables.ContactPacket;
              
        if(Include_Contact.IsEnabled())
        {
                 
          // The single Name column is split into a Kind and name parts; the unsplit text is still
          // kept as FullName.
          ContactPacket.ParseName(
            Input.Name,
            out var Kind,
            out var Prefix,
            out var FirstName,
            out var MiddleName,
            out var LastName,
            out var Suffix
          );

          yield return new ContactPacket()
          {
            Id = Ids,
            Kind = Kind,
            ReferenceCode = Input.Code,
            FullName = Input.Name,
            Prefix = Prefix,
            FirstName = FirstName,
            MiddleName = MiddleName,
            LastName = LastName,
            Suffix = Suffix
          }.Create(); 
        }
              
                  
        if(Include_ContactPostalAddress.IsEnabled())
        {
            // The one Address column becomes the only street line.
            yield return new PostalAddressPacket()
            {
              Id = Ids,
              Location = AddressPacketLocation.Office,
              City = Input.City,
              Region = Input.Region,
              PostalCode = Input.PostalCode,
              Country = Input.Country,
              Parent = Ids.From(parentType)
            }.WithStreets([Input.Address])
            .CreateIfValid(); 
        }

        if(Include_ContactPhoneNumber.IsEnabled())
        {
          // Phone and fax are both office numbers; each gets its own partition key, so the two ids
          // stay distinct under one vendor.
          var phoneEntries = new[]
          {
            (VendorIdPhoneHome, AddressPacketLocation.Office, PhoneAddressPacketKind.Main, Input.PhoneNumber),
            (VendorIdPhoneWork, AddressPacketLocation.Office, PhoneAddressPacketKind.Auxiliary, Input.FaxNumber)
          };
          for(var index = 0; index < phoneEntries.Length; index++)
          {
            var (addressPartitionKey, Location, Kind, PhoneNumber) = phoneEntries[index];
            yield return new PhoneAddressPacket()
            {
              Id = Frame.AggregateId(Ids, addressPartitionKey),
              Kind = Kind,
              Location = Location,
              PhoneNumber = PhoneNumber,
              Parent = Ids.From(parentType)
            }.CreateIfValid();
          }
        }

        if(Include_ContactCategoryParticipatingContact.IsEnabled())
        {
            // Combining the fixed Vendor category id with Ids gives one membership id per vendor.
            var contactCategoryId = GetStaticContactCategoryId(ContactCategoryPacketNames.Vendor);
            
            yield return new ContactCategoryParticipatingEntityPacket()
            {
              Id = Frame.AggregateId(Ids, contactCategoryId),
              ContactCategory =
              {
                Id = contactCategoryId
              },
              Participant =
              {
                Type = parentType,
                Id = Ids
              }
            }.CreateIfValid();
        }
  }

}
