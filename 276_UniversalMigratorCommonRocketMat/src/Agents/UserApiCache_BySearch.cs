/*
 * Fills a user cache from the user endpoint through the base class's initialization.
 */
using UniversalMigrator.Connectivity.RocketMatter;
namespace UniversalMigrator.Common.RocketMatter.Agents;

public class UserApiCache_BySearch : DictionaryApiCache<long, UserJson>
{
  protected override IAsyncEnumerable<UserJson> GetValuesAsync() => InitializeAsync(x => x.User);
}
