/*
 * Indexes the users of the given user cache by their contact id, reading them through that cache's
 * enumeration.
 */
using UniversalMigrator.Connectivity.RocketMatter;
namespace UniversalMigrator.Common.RocketMatter.Agents;

public class UserApiCache_ByContactId : AsyncLookup<long, UserJson>
{
  public required UserApiCache Cache { protected get; init; }
  protected override long GetId(UserJson Input) => Input.ContactId;
  protected override IAsyncEnumerable<UserJson> GetValuesAsync() => Cache;
}
