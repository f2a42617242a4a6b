/*
 * Fills a user cache from the contact cache. Each distinct, non-null user id on a contact is
 * fetched from the API, and ids with no user are skipped.
 */
using UniversalMigrator.Connectivity.RocketMatter;
namespace UniversalMigrator.Common.RocketMatter.Agents;

public class UserApiCache_ByContacts : DictionaryApiCache<long, UserJson>
{
  public required ContactApiCache Cache { protected get; init; }

  protected override async IAsyncEnumerable<UserJson> GetValuesAsync()
  {
    ApiClient? client = ApiClients.DefaultClient;

    if (client is not null)
    {
      List<long> Source = Cache.SafeValues.Select(x => x.UserId).WhereIsNotNull().Distinct().ToList();

      foreach (long Next in Source)
      {
        if (await client.User.SelectAsync(Next).DefaultAwait() is UserJson Item)
        {
          yield return Item;
        }
      }
    }
  }
}
