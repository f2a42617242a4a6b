/*
 * Converts each cached legacy user into one user packet. It derives an active or inactive status
 * from the status text and splits the full name into first, middle and last parts. It copies the
 * login, contact and title fields unchanged.
 */
namespace UniversalMigrator.Extract.ProTempus.Agents;

using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProTempus.Legacy;
using UniversalMigrator.Storage;

internal class UserAgent : Agent<UniversalMigrator.Extract.ProTempus.Legacy.User, UniversalMigrator.Agents.Include_User> {
  public required UserCache Cache { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext) {
    Frame<UserPacket> Frame = new();
    // Only an exact match with the active symbol marks the user active. Any other status text,
    // including differences in case, becomes inactive.
    Frame.Original.Status = Input.Status.AsText().Equals(Symbols.ActiveAttorEmployeePostfix) ? PacketStatus.Active : PacketStatus.Inactive;
    // The full name is still stored whole below, alongside these three parsed parts.
    UserPacket.ParseName(Input.FullName, out string FirstName, out string MiddleName, out string LastName);
    // The id is formatted into its string form for the packet.
    Frame.Original.Id = $"{Input.Id}";
    Frame.Original.ReferenceCode = Input.Initials;
    Frame.Original.FullName = Input.FullName;
    Frame.Original.FirstName = FirstName;
    Frame.Original.MiddleName = MiddleName;
    Frame.Original.LastName = LastName;
    Frame.Original.UserName = Input.UserName;
    Frame.Original.Password = Input.Password;
    Frame.Original.Email = Input.Email;
    Frame.Original.Title = Input.Title;
    yield return Frame.Create();
  }

  /// <summary>
  /// Users are read from the injected cache rather than queried here.
  /// </summary>
  protected override IAsyncEnumerable<User> GetItemsAsync(CancellationToken Token) => Cache;
}
