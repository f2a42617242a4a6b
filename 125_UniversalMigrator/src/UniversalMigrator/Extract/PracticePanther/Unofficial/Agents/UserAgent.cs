/*
 * Extracts users by treating the user list cache as the item source and turning each entry into
 * exactly one user packet that carries its id, names, email and serialized source record.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

internal class UserAgent : Agent<UserListJson, Include_User> {

  public required UserListApiCache Cache { protected get; init; }

  protected override async IAsyncEnumerable<Object> ConvertItemAsync(UserListJson Input, QueryExtractorInputContext InputContext) {

    Frame<UserPacket> @in = new();
    // Disabled users are not dropped; they still yield a packet, marked Ignore instead of New.
    @in.Original.Status = Input.IsEnabled ? PacketStatus.New : PacketStatus.Ignore;
    @in.Original.Id = Input.Guid;
    @in.Original.FirstName = Input.FirstName;
    @in.Original.MiddleName = Input.MiddleName;
    @in.Original.LastName = Input.LastName;
    @in.Original.Email = Input.Email;
    @in.Source.Content = Serialize(Input);
    yield return @in.Create();
  } // ConvertItemAsync()

  protected override IAsyncEnumerable<UserListJson> GetItemsAsync(CancellationToken Token) {

    // The cache itself is returned as the item sequence, and Token is not passed on to it.
    return Cache;
  } // GetItemsAsync

} // UserAgent
