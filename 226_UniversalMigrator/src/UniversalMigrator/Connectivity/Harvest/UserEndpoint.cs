/*
 * Reads UserJson items from the clients path and finds the item whose email matches the
 * authenticated account's.
 */
namespace UniversalMigrator.Connectivity.Harvest;

public class UserEndpoint: JsonEndpoint<UserJson>
{
 protected override string GetFragment() => Constants.ClientsPath;

 public async Task<UserJson?> GetCurrentUserAsync(CancellationToken token = default)
 {
  var Url = AuthUri(Constants.MePath);
  var Response = await GetJsonAsync<AccountResponseJson>(Url, token).DefaultAwait();

  // Enumerates pages until an email matches. Yields null when none matches, including when the
  // response, its user or its email is null.
  return await EnumerateAsync(token).Where(x => x.Email.AsText().Equals(Response?.User?.Email)).FirstOrDefaultAsync(token).DefaultAwait();
 }
}
