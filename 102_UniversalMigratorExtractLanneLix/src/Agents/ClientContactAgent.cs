/*
 * Turns each cached legacy Client record into contact packets: a person contact, a home email, a
 * home postal address, and home, work and other phone numbers. Each kind is emitted only when its
 * own Include_ flag is enabled, and all of them are keyed off one id from ContactId(Input.Id). The
 * address and phone packets carry a polymorphic parent reference to that id in the ContactPacket
 * table, whether or not the contact packet itself is included.
 */
using System.Collections.Generic;
using System.Threading;
using App;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LanneLix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LanneLix.Agents;

/// <summary>
/// Items come from the injected ClientCache, and ConvertItemAsync yields between zero and six
/// frames for each client, depending on which flags are on.
/// </summary>
internal class ClientContactAgent : Agent<Client, Include_Any>
{
  /// <summary>
  /// Each flag must be supplied at construction and is checked through FlagOptions.IsEnabled before
  /// its section runs.
  /// </summary>
  required public Include_Contact Include_Contact { protected get; init; }
  required public Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
  required public Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
  required public Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
  protected override async IAsyncEnumerable<object> ConvertItemAsync(Client Input, QueryExtractorInputContext InputContext)
  {
    // The contact, email and postal address all use this id unchanged. Phone numbers add a postfix
    // because one client can have three of them.
    string id = ContactId(Input.Id);
    // This table name goes into the Parent reference of every child packet, so children resolve to
    // the contact rather than to another packet with the same id.
    string parentTable = MigrationDbContextTables.ContactPacket;

    // Contact

    if (FlagOptions.IsEnabled(this.Include_Contact))
      yield return new Frame<ContactPacket>
      {
        Original =
        {
          Id = id,
          Kind = ContactPacketKind.Person,
          FirstName = Input.Client_Name_First,
          MiddleName = Input.Client_Name_Middle,
          LastName = Input.Client_Name_Last
        }
      }.Create();

    // Contact email address

    if (FlagOptions.IsEnabled(this.Include_ContactEmailAddress))
      yield return new Frame<EmailAddressPacket>
      {
        Original =
        {
          Id = id,
          Location = AddressPacketLocation.Home,
          Value = Input.Client_Email,
          Parent = PolymorphicIds.From(id, parentTable)
        }
      }.CreateIfValid();

    // Contact postal address

    if (FlagOptions.IsEnabled(this.Include_ContactPostalAddress))
      yield return new Frame<PostalAddressPacket>
      {
        Original =
        {
          Id = id,
          Location = AddressPacketLocation.Home,
          City = Input.Client_Address_City,
          Region = Input.Client_Address_Region,
          PostalCode = Input.Client_Address_PostalCode,
          Parent = PolymorphicIds.From(id, parentTable)
        }
      }.WithStreets(
      [
        Input.Client_Address_Street1,
        Input.Client_Address_Street2
      ]).CreateIfValid();

    // Contact phone numbers

    if (FlagOptions.IsEnabled(this.Include_ContactPhoneNumber))
      yield return new Frame<PhoneAddressPacket>
      {
        Original =
        {
          Id = Frame.AggregateId(id, StringResources.GetString120()),
          Kind = PhoneAddressPacketKind.Phone,
          Location = AddressPacketLocation.Home,
          PhoneNumber = Input.Client_Phone_Home_Number,
          Extension = Input.Client_Phone_Home_Extension,
          Parent = PolymorphicIds.From(id, parentTable)
        }
      }.CreateIfValid();

    // The work and other numbers go through one loop over a tuple array, and each tuple supplies
    // its id postfix, location, kind and values. Together with the home number's own postfix, this
    // gives three distinct aggregate ids per client under the single phone flag.
    if (FlagOptions.IsEnabled(this.Include_ContactPhoneNumber))
      foreach (var (idPostfix, location, kind, number, extension) in new[]
      {
        (StringResources.GetString121(), AddressPacketLocation.Work, PhoneAddressPacketKind.Phone, Input.Client_Phone_Work_Number, Input.Client_Phone_Work_Extension),
        (StringResources.GetString122(), AddressPacketLocation.Other, PhoneAddressPacketKind.Phone, Input.Client_Phone_Other_Number, Input.Client_Phone_Other_Extension)
      })
        yield return new Frame<PhoneAddressPacket>
        {
          Original =
          {
            Id = Frame.AggregateId(id, idPostfix),
            Kind = kind,
            Location = location,
            PhoneNumber = number,
            Extension = extension,
            Parent = PolymorphicIds.From(id, parentTable)
          }
        }.CreateIfValid();
  }
  /// <summary>
  /// The cancellation token is not passed on, so enumeration follows whatever the cache yields.
  /// </summary>
  protected override IAsyncEnumerable<Client> GetItemsAsync(CancellationToken Token) => this.Cache;
  required public ClientCache Cache { protected get; init; }
}
