/*
 * Builds user frames from the user and contact caches in two passes. The first pass pairs contacts
 * flagged as internal firm users with the cached user that has the same Prism id. The second pass
 * takes cached users left unmatched and converts them without contact data. Convert_ToUser merges
 * each pair into a Frame<UserPacket>. ConvertItemAsync passes those frames on unchanged.
 */
using System.Collections.Immutable;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Contacts.Many;
using UniversalMigrator.Connectivity.FirmCentral.Users.List;
using UniversalMigrator.Extract.FirmCentral.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class UserAgent : Agent<Frame, Include_User> {
  public required UserApiCache Users { protected get; init; }

  public required ContactApiCache Contacts { protected get; init; }

  protected override async IAsyncEnumerable<Object?> ConvertItemAsync(Frame                       Input,
                                                                      QueryExtractorInputContext InputContext) {
    // Items from GetItemsAsync are already finished frames, so no further conversion happens here.
    yield return Input;
  }

  protected override async IAsyncEnumerable<Frame> GetItemsAsync([EnumeratorCancellation] CancellationToken Token) {
    HashSet<ContactToUserJson> SeenUsers = [];
    foreach (ContactJson Contact in this.Contacts.Values) {
      // Skips contacts that are not internal firm users, have no DataRoomPrismGuid, or match no
      // cached user by that id.
      if (Contact.IsInternalFirmUser is not true || Contact.DataRoomPrismGuid is not { } GuidId ||
          !this.Users.ByPrismId.TryGetValue(GuidId, out ContactToUserJson? User)) continue;

      // Marks the user as matched so the second pass does not emit it again.
      SeenUsers.Add(User);
      Frame<UserPacket>? Converted = this.Convert_ToUser(User, Contact);
      if (Converted is not null) yield return Converted;
    }

    foreach (ContactToUserJson User in this.Users.Values) {
      if (!SeenUsers.Add(User)) continue; // If they've been seen, skip
      Frame<UserPacket>? Converted = this.Convert_ToUser(User, null); // Attempt to convert the user.
      if (Converted is not null) yield return Converted;
    }
  }

  private Frame<UserPacket>? Convert_ToUser(ContactToUserJson? UserInfo, ContactJson? ContactInfo) {
    Frame<UserPacket>? Result = null;
    // Takes the first non-blank of the user's PrismGuid and then the contact's DataRoomPrismGuid.
    // For example, a blank PrismGuid with a DataRoomPrismGuid of "abc" gives "abc".
    String?            Id     = new[] {UserInfo?.PrismGuid, ContactInfo?.DataRoomPrismGuid}.WhereIsNotBlank().Coalesce();
    String             Email  = ContactInfo?.EmailAddress ?? "";
    String?            First  = new[] {UserInfo?.FirstName, ContactInfo?.FirstName}.WhereIsNotBlank().Coalesce();
    String?            Middle = new[] {ContactInfo?.MiddleName}.WhereIsNotBlank().Coalesce();
    String?            Last   = new[] {UserInfo?.LastName, ContactInfo?.LastName}.WhereIsNotBlank().Coalesce();
    // The contact is what decides the status, so frames from the second pass, where the contact is
    // null, are marked Archived.
    Boolean            HasUser = ContactInfo is not null;
    // Both raw records go into Source content, and the side that is missing is stored as null.
    var                Value = new {User = UserInfo, Contact = ContactInfo};

    // Without an id no frame is built, and null is returned so the caller skips this user.
    if (Id.IsNotBlank()) {
      Result = new Frame<UserPacket> {
        Original = {
          Status     = HasUser ? PacketStatus.Normal : PacketStatus.Archived,
          Id         = Id.SafeFirmCentralId(),

          FirstName  = First,
          MiddleName = Middle,
          LastName   = Last,
          Email      = Email,
        },
        Source   = {
          Content = Serialize(Value)
        }
      }.Create();
    }

    return Result;
  }
}
