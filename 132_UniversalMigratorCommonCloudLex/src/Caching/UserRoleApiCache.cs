/*
 * Streams the user role entries from User_Roles in the shared configuration, keyed by long through
 * the base cache.
 */
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

public class UserRoleApiCache : ConfigurationCache<long, ConfigurationJsonUserRole>
{
    protected override IAsyncEnumerable<ConfigurationJsonUserRole> GetValuesAsync(ConfigurationJson Input)
         =>  Input.User_Roles.EmptyIfNull().ToAsyncEnumerable();
}
