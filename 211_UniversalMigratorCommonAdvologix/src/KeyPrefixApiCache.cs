/*
 * Binds the shared key-prefix cache base to this connector's table cache.
 */
using UniversalMigrator.Common.SalesForceBase.Caching;

namespace UniversalMigrator.Common.Advologix.Agents;

public class KeyPrefixApiCache : KeyPrefixApiCacheBase<TableApiCache>
{
}
