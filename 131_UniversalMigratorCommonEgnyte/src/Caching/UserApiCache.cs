using UniversalMigrator.Common;
using UniversalMigrator.Connectivity.Egnyte;

namespace UniversalMigrator.Common.Egnyte.Caching;

/// <summary>
/// A data structure containing all of the <see cref="UserJson"/> loaded through the API. For efficient storage, this
/// loading is deferred; the <see cref="Values"/> property will iterate over all items (loading them through the API when
/// needed).
/// </summary>
public class UserApiCache : AsyncDictionary<long, UserJson, UserJson>.FromQuery<UserApiQuery>
{
}
