/*
 * Turns each user record read from the cache into one user packet, with GetItemsAsync supplying
 * the records and ConvertItemAsync mapping each into a single output.
 */
namespace UniversalMigrator.Extract.CosmoLex.Agents;

internal class UserUserAgent
  : Agent<UserJson, Include_User>
{
  public required UserApiCache Cache { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input, QueryExtractorInputContext InputContext)
  {
    Frame<UserPacket> Output = new();
    // Inactive users are kept as archived packets rather than dropped.
    Output.Original.Status = Input.Active ? PacketStatus.Available : PacketStatus.Archived;
    Output.Original.Id = UserUserId(Input.Id);
    // The user name doubles as the reference code, and missing text becomes an empty string rather
    // than null.
    Output.Original.ReferenceCode = Input.UserName ?? string.Empty;
    Output.Original.FullName = Input.FullName ?? string.Empty;
    Output.Original.FirstName = Input.FirstName ?? string.Empty;
    Output.Original.LastName = Input.LastName ?? string.Empty;
    Output.Original.UserName = Input.UserName ?? string.Empty;
    Output.Original.Email = Input.EmailAddress ?? string.Empty;
    Output.Original.Phone = Input.CellNumber ?? string.Empty;
    // The raw input is serialized as source content.
    Output.Source.Content = Serialize(Input);
    yield return Output.Create();
  }

  protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token)
    => Cache;
}
