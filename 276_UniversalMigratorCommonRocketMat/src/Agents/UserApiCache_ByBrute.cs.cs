/*
 * Fills a user cache by probing every id from zero up to the highest id in the search cache plus
 * 100, keeping each user the API returns.
 */
using UniversalMigrator.Connectivity.RocketMatter;
namespace UniversalMigrator.Common.RocketMatter.Agents;

public class UserApiCache_ByBrute : DictionaryApiCache<long, UserJson>
{
  public required UserApiCache_BySearch Cache { protected get; init; }

  protected override async IAsyncEnumerable<UserJson> GetValuesAsync()
  {
    ApiClient? client = ApiClients.DefaultClient;

    if (client is not null)
    {
      long? Max = Cache.SafeValues.Select(x => x.Id).OrderDescending().ToList().AsNullable().FirstOrDefault();

      if (Max.HasValue)
      {
        // For a highest id of 250, ids 0 through 349 are requested.
        long Count = Max.GetValueOrDefault() + 100;

        for (int i = 0; i < Count; ++i)
        {
          if (await client.User.SelectAsync(i).DefaultAwait() is UserJson Item)
          {
            yield return Item;
          }
        }
      }
    }
  }
}
